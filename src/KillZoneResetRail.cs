using UnityEngine;
using GameEye2D.Focus;

public class KillZoneResetRail : KillZone
{
    [SerializeField]
    private TimedRail m_Rail;

    protected override void Trigger()
    {
        if ( m_Rail != null ) // Was done to avoid calling a destroyed trigger from the prevoius scene, because Focus trigget is not DontDestroy()able
        {
            // Interpolation 0 puts the rail back before the base kill-zone handling runs.
            m_Rail.interpolation = 0f;
        }
        base.Trigger();
    }
}
