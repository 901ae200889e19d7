/*
 * Lists how a transit runs, with Fade as 0 and Direct as 1.
 */
using UnityEngine;

namespace NGame.NTransit
{
    public enum ETransitType
    {
        Fade,
        Direct,
    }
}
