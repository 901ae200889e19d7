/*
 * Enumerations for the modes, input kinds and alignments chosen in the terrain tools. Most start
 * at zero and count up, but several set explicit values.
 */
using System;
using TerrainComposer2;

namespace TerrainComposer2
{
    public enum BlurMode { Normal, Outward, Inward }

    public enum CellNoiseMode { Fast, Normal }

    public enum CollisionDirection { Up, Down}
    public enum CollisionMode { Height, Mask }    

    public enum ColorSelectMode { Color, ColorRange }

    public enum ConvexityMode { Convex, Concave }

    public enum DropPosition { None, Top, Bottom, Left, Right, Center }

    public enum HorTextAlign { Left, Right, Center }

    public enum ImageWrapMode { Mirror, Repeat, Clamp }    

    /// <summary>
    /// Distortion is 3 and EdgeDetect is 4, so member order differs from numeric order, while Blur,
    /// Expand and Shrink take 0, 1 and 2.
    /// </summary>
    public enum InputCurrent { Blur, Expand, Shrink, EdgeDetect = 4, Distortion = 3 }

    public enum InputFile { Image, RawImage }

    public enum InputKind { Terrain, Noise, Shape, File, Current, Portal }

    public enum InputNoise { Perlin, Billow, Ridged, Cell, IQ, Swiss, Jordan, Random }

    public enum InputPortal { Portal }

    public enum InputShape { Circle, Gradient, Rectangle, Constant}

    public enum InputTerrain { Height, Angle, Normal, Convexity, Splatmap, Collision = 5 }
    /// <summary>
    /// Its one member has the value 5, the same as InputTerrain.Collision.
    /// </summary>
    public enum InputTerrainHeight { Collision = 5 }

    /// <summary>
    /// Only the values 2, 7 and 8 are named, so the integers between them have no member.
    /// </summary>
    public enum MethodItem { Overlay = 2, Max = 7, Min = 8 }

    public enum MixModeEnum { Group, Single }

    public enum NodeGroupType { Select, Mask }

    public enum NoiseMode { TextureLookup, Normal, Simplex, Value }
    /// <summary>
    /// Starting at 1 gives Normal, Simplex and Value the same numbers they have in NoiseMode, where
    /// TextureLookup holds 0.
    /// </summary>
    public enum NoiseMode2 { Normal = 1, Simplex, Value }

    public enum PositionMode { Transform, Offset, Locked }

    public enum PresetMode { Default, StampMode }

    public enum StretchMode { None, Left, Right, Screen }
    public enum VerTextAlign { Top, Center, Bottom }

    public enum WrapMode { continuous, Clamp }
}
