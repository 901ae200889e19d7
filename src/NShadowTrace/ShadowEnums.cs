namespace NShadowTrace
{
    /// <summary>
    /// The role poses the shadow data tells apart, with the pose codes of the character (the
    /// values of NConfig.EPose); a pose fits in 4 status bits.
    /// </summary>
    public enum EPMCRolePose
    {
        Stand = 0,
        FreeFly = 4,
        Parachute = 5,
        Dead = 7,
    }

    /// <summary>The parts a NetShadowData carries: the bits of its Mode (NetShadowData.Mode*).</summary>
    public enum EDataMode
    {
        Full = NetShadowData.ModeMove,
        Eye = NetShadowData.ModeEyeFieldRotate,
        Status = NetShadowData.ModeStatus,
    }
}
