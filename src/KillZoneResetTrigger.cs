using UnityEngine;
using GameEye2D.Focus;

public class KillZoneResetTrigger : KillZone
{
    [SerializeField]
    private Trigger m_Trigger;

    protected override void Trigger()
    {
        if ( m_Trigger != null ) // Was done to avoid calling a destroyed trigger from the prevoius scene, because Focus trigget is not DontDestroy()able
        {
            // The linked trigger is undone before the base kill-zone handling runs.
            m_Trigger.Undo();
        }
        base.Trigger();
    }
}
