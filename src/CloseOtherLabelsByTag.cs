using UnityEngine;

/// <summary>
/// Opening one label hides every other label of this type unless it has IsThisMustBeClosed set.
/// </summary>
public class CloseOtherLabelsByTag : MonoBehaviour
{

    public bool IsThisMustBeClosed = false;

	public void OpenLabel()
    {
        CloseOtherLabelsByTag[] _achiev = FindObjectsOfType(typeof(CloseOtherLabelsByTag)) as CloseOtherLabelsByTag[];
        foreach (CloseOtherLabelsByTag _item in _achiev)
        {
            if (!_item.IsThisMustBeClosed)
            {
                _item.gameObject.SetActive(false);
            }
        }

        // Re-activates itself last, because the loop above also hides this object.
        this.gameObject.SetActive(true);

        return;
    }
}
