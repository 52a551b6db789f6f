/*
 * Opening one label hides every other active label with this component, except those with
 * IsThisMustBeClosed set, and then shows this one.
 */
using UnityEngine;

public class CloseOtherLabelsByTag : MonoBehaviour
{

    public bool IsThisMustBeClosed = false;

	public void OpenLabel()
    {
        CloseOtherLabelsByTag[] labels = FindObjectsOfType(typeof(CloseOtherLabelsByTag)) as CloseOtherLabelsByTag[];
        foreach (CloseOtherLabelsByTag label in labels)
        {
            if (!label.IsThisMustBeClosed)
            {
                label.gameObject.SetActive(false);
            }
        }

        // The loop may have hidden this object too, so it is reactivated last.
        this.gameObject.SetActive(true);

        return;
    }
}
