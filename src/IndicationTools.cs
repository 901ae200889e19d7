/*
 * Static helpers and fixed-point vector types for an on-screen indicator system. They measure the
 * distance and angle from the local player or battle camera to a world position. They map weapon
 * ids to indicator kinds, snap angles into eight sectors, and place and fade pooled FairyGUI
 * images. The two indication classes follow one pattern: OnAwake takes a far/near image pair from
 * the pool, Play positions, rotates and fades the chosen image, and Stop kills whichever fade
 * stage is running. FVector2 and FVector3 wrap FInt components and convert implicitly to and from
 * Unity vectors.
 */
using DG.Tweening;
using FairyGUI;
using NBattle;
using NBattle.NEquipment;
using NFramework;
using System;
using UnityEngine;

public class IndicationTools
{
    /// <summary>
    /// Measures the angle, via Math3d.Vector3Angle, between the local player's forward vector and
    /// the direction from the player to targetPos. With no local player it returns -1, which
    /// GetAngleTrans would classify as Forward.
    /// </summary>
    public static float ComputeIndicationAngle(Vector3 targetPos)
    {
        Vector3 enemyTargetPos = targetPos;
        SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
        if (player)
        {
            Vector3 playerForward = player.transform.forward;
            Vector3 playerTargetPos = player.transform.position; 
            Vector3 star2TargetPos = enemyTargetPos - playerTargetPos;
            float angle = Math3d.Vector3Angle(star2TargetPos, playerForward);
            return angle;
        }
        return -1;
    }

    /// <summary>
    /// Same as ComputeIndicationAngle, but measured from the battle main camera's position and
    /// forward instead of the player. It returns -1 when the camera is missing.
    /// </summary>
    public static float ComputeAudioAngle(Vector3 targetPos)
    {
        Vector3 playTargetPos = targetPos; 
        Camera cam= NCamera.BattleMainCamera.inst.Camera;
        if (cam)
        {
            Vector3 playerForward = cam.transform.forward;
            Vector3 playerTargetPos = cam.transform.position;
            Vector3 star2TargetPos = playTargetPos - playerTargetPos;
            float angle = Math3d.Vector3Angle(star2TargetPos, playerForward);
            return angle;
        }
        return -1;
    }

    /// <summary>
    /// Picks the indicator image for a weapon kind by the player-to-target distance. It returns
    /// null when there is no local player or the kind is not one of the three gun kinds.
    /// </summary>
    public static GImage GetGImageByDelta(UIHudBattlePVP1 _PvpUI, IndicationType injury, Vector3 targetPos)
    {
        Vector3 enemyTargetPos = targetPos; 
        SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
        if (!player)
        {
            return null;
        }
        Vector3 playerTargetPos = player.transform.position;
        Vector3 star2TargetPos = enemyTargetPos - playerTargetPos;
        switch (injury)
        {
            case IndicationType.MachineCarbine:
                // The comparison is strict, so a target exactly 50 units away gets the S50 image;
                // 50.1 gets the L50 image.
                return star2TargetPos.magnitude > 50 ? _PvpUI.mainComp.m_hit_like.m_L50_AR : _PvpUI.mainComp.m_hit_like.m_S50_AR;
            case IndicationType.Pistol:
                return star2TargetPos.magnitude > 50 ? _PvpUI.mainComp.m_hit_like.m_L50_PL : _PvpUI.mainComp.m_hit_like.m_S50_PL;
            case IndicationType.SniperRifle:
                return star2TargetPos.magnitude > 50 ? _PvpUI.mainComp.m_hit_like.m_L50_SP : _PvpUI.mainComp.m_hit_like.m_S50_SP;
            default:
                return null;
        }

    }
    /// <summary>
    /// Returns the straight-line distance from the local player to targetPos, or -1 with no player.
    /// The Abs is a no-op because a magnitude is never negative.
    /// </summary>
    public static float GetLocalPlayerToEnemyDis(Vector3 targetPos)
    {
        Vector3 enemyTargetPos = targetPos; 
        SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
        if (!player) return -1;
        Vector3 playerTargetPos = player.transform.position;
        float dis = Mathf.Abs(Vector3.Magnitude(enemyTargetPos - playerTargetPos));
        return dis;
    }

    /// <summary>
    /// Returns the two candidate images for a gun kind, with the L50 image at index 0 and the S50
    /// image at index 1. Other kinds give null.
    /// </summary>
    public static GImage[] GetTempImage(UIHudBattlePVP1 _PvpUI, IndicationType injury)
    {
        switch (injury)
        {
            case IndicationType.MachineCarbine:
                return new GImage[] { _PvpUI.mainComp.m_hit_like.m_L50_AR, _PvpUI.mainComp.m_hit_like.m_S50_AR };
            case IndicationType.Pistol:
                return  new GImage[] { _PvpUI.mainComp.m_hit_like.m_L50_PL, _PvpUI.mainComp.m_hit_like.m_S50_PL };
            case IndicationType.SniperRifle:
                return new GImage[] { _PvpUI.mainComp.m_hit_like.m_L50_SP, _PvpUI.mainComp.m_hit_like.m_S50_SP };
            default:
                return null;
        }
    }

    /// <summary>
    /// Only the two audio kinds have an image name; every other kind returns null, so callers must
    /// check for null.
    /// </summary>
    public static string GetImageURL(IndicationType injury)
    {
        switch (injury)
        {
            case IndicationType.AudioGun:
                return "Shot_AR";
            case IndicationType.AudioStep:
                return "Footsteps";
            default:
                return null;
        }
    }

    /// <summary>
    /// Groups weapon ids into three indicator kinds. Any id not listed logs an error and returns
    /// IndicationType.None, which GetGImageByDelta and GetTempImage treat as "no image".
    /// </summary>
    public static IndicationType GetIndicationTypeByWeapon(int WeaponId)
    {
        switch (WeaponId)
        {
            case 10101:
            case 10102:
            case 10103:
            case 10104:
            case 10601:
            case 10602:
            case 10603:
            case 10501:
            case 10701:
                return IndicationType.SniperRifle; // 狙击枪
            case 10201:
            case 10202:
            case 10203:
            case 10204:
                return IndicationType.Pistol; // 手枪
            case 10301:
            case 10302:
            case 10303:
            case 10304:
            case 10305:
            case 10401:
            case 10402:
            case 10403:
            case 10404:
                return IndicationType.MachineCarbine; // 冲锋枪、机枪 
            default:
                WelvoLor.LogManager.LogError("Not Found Weapon by ID");
                return IndicationType.None;
        }
    }

    /// <summary>
    /// 设置指定位置
    /// </summary>
    /// <param name="r">半径范围</param>
    /// <param name="angle">角度</param>
    /// <param name="point">角度0的位置</param>
    /// <returns></returns>
    public static Vector2 GetAnyPosByCircle(float r, float angle, Vector2 point)
    {
        // Converts degrees to radians and steps r along that angle from point. For example, r =
        // 10, angle = 90 and point (0,0) give about (0,10), and angle 0 gives (10,0).
        return new Vector2((point.x + r * Mathf.Cos(angle * Mathf.PI / 180)), (point.y + r * Mathf.Sin(angle * Mathf.PI / 180)));
    }
    /// <summary>
    /// Snaps a signed angle into one of eight 45-degree sectors centred on 0, ±45, ±90 and ±135,
    /// with the rest as Back. transAngle returns the sector centre with its sign flipped. Positive
    /// angles map to the Right* sectors. For example, 30 gives RightFore with -45, -100 gives Left
    /// with 90, and 160 or -170 give Back with 180.
    /// </summary>
    public static IndictionAngleType GetAngleTrans(float angle, out float transAngle)
    {
        if (Mathf.Abs(angle) <= 22.5f)
        {
            transAngle = 0;
            return IndictionAngleType.Forward;
        }
        else if (Mathf.Abs(angle) > 22.5f && Mathf.Abs(angle) <= 67.5)
        {
            transAngle = (angle > 0) ? -45 : 45;
            return (angle > 0) ? IndictionAngleType.RightFore : IndictionAngleType.LeftFore; //右前方
        }
        else if (Mathf.Abs(angle) > 67.5f && Mathf.Abs(angle) <= 112.5f)
        {
            transAngle = (angle > 0) ? -90 : 90;
            return (angle > 0) ? IndictionAngleType.Right : IndictionAngleType.Left;//右
        }
        else if (Mathf.Abs(angle) > 112.5f && Mathf.Abs(angle) <= 157.5f)
        {
            transAngle = (angle > 0) ? -135 : 135;
            return (angle > 0) ? IndictionAngleType.RightBack : IndictionAngleType.LeftBack;//右后方
        }
        // Reached when the absolute angle is over 157.5, and also for NaN, since every comparison
        // above fails for NaN.
        transAngle = 180;
        return IndictionAngleType.Back; //后
    }

    //将世界坐标转换为UI坐标
    public static Vector2 WorldToScreenPoint(Vector3 worldPos)
    {
        // Unity screen coordinates start at the bottom-left, while FairyGUI's global coordinates
        // start at the top-left. Flipping y bridges the two. For example, with Screen.height 1080,
        // a screen y of 100 becomes 980 before GRoot maps it into its local space.
        Vector3 dataPos = Camera.main.WorldToScreenPoint(worldPos);
        dataPos.y = Screen.height - dataPos.y; //it's necessary
        var result = GRoot.inst.GlobalToLocal(dataPos);

        return result;
    }

    /// <summary>
    /// Inverse of WorldToScreenPoint: GRoot local to global, then the y flip back to Unity screen
    /// space. The z of the Vector3 passed to ScreenToWorldPoint is 0, so the world point lies at
    /// distance 0 from the camera.
    /// </summary>
    public static Vector3 ScreenToWorldPoint(Vector2 Pos)
    {
        Vector2 dataPos = GRoot.inst.LocalToGlobal(Pos);
        dataPos.y = Screen.height - dataPos.y;
        return Camera.main.ScreenToWorldPoint(dataPos);
    }


    //unity转tairyGUI
    public static Vector2 UnityScreenTransFairyScreenPos(Vector2 screenPos)
    {
        // Only flips y against Screen.height, with no GRoot conversion. For example, (200, 100) on
        // a 1080-high screen becomes (200, 980).
        return new Vector2(screenPos.x, (Screen.height - screenPos.y));
    }

}


/// <summary>
/// Pistol variant of the indicator: its kind is fixed as Pistol, and it plays a fixed four-stage
/// fade on the selected image.
/// </summary>
public class PistolIndication : IndicationBase
{

    public override void OnAwake()
    {
        base.OnAwake();
        injuryType = IndicationType.Pistol;
        // The pool array is read as index 0 for the far image and index 1 for the near image. A
        // null array leaves both images unset and only logs a warning.
        GImage[] GimageArr = InjuryIndication._Instance.poolInst.GetgImage(injuryType);
        if (GimageArr != null)
        {
            farGimage = GimageArr[0];
            nearGimage = GimageArr[1];
        }
        else
        {
            WelvoLor.LogManager.LogWarningFormat("Not Found Indication Gimages");
        }
    }

    public override void Play(Vector3 SocrcePos, float n_angle, float addRatio,Action doPlayerAfter = null)
    {
        base.Play(SocrcePos, n_angle, addRatio,doPlayerAfter);
        if (m_gImage != null)
        {
            Vector3 _oldPos = m_gImage.position;
            // Offsets the image from its current position by its own height along m_angle.
            // GetGImagePosByaddRatio then picks the final point between the old position and that
            // offset using addRatio.
            Vector2 p = IndicationTools.GetAnyPosByCircle(m_gImage.actualHeight, m_angle, _oldPos);
            Vector2 targetPos = GetGImagePosByaddRatio(_oldPos, p, m_angle, addRatio); ;
            m_gImage.position = targetPos;
            //旋转
            InjurryIndicationRotateFun();
            m_gImage.visible = true;
            // Fades to alpha 1 over 0.2 s, down to 0.6 over 0.3 s, holds at 0.6 for 1.5 s, then
            // fades to 0 over 0.3 s, about 2.3 s in all. imageTween is reassigned at each stage so
            // Stop always reaches the stage currently running.
            imageTween = m_gImage.TweenFade(1, 0.2f).OnComplete(() => {
                imageTween = m_gImage.TweenFade(0.6f, 0.3f).OnComplete(() => {
                    imageTween = m_gImage.TweenFade(0.6f, 1.5f).OnComplete(() =>
                    {
                        imageTween = m_gImage.TweenFade(0, 0.3f).OnComplete(() =>
                        {
                            // Only a fully finished chain hides the image, runs the caller's
                            // callback and deactivates this game object.
                            m_gImage.visible = false;
                            if (doPlayerAfter != null)
                                doPlayerAfter();
                            gameObject.SetActive(false);
                        });
                    });
                });
            });
        }
    }

    public override void Stop(Action doPlayerAfter = null)
    {
        base.Stop(doPlayerAfter);
        // Kill(false) stops the current fade without completing it, so its OnComplete does not
        // run. After a Stop, the callback in Play is not invoked and the object is not deactivated
        // by the fade chain.
        imageTween.Kill(false);

    }

    public override void InitShowAttribute()
    {

    }

    /// <summary>
    /// Re-applies the rotation on every update while an image is assigned.
    /// </summary>
    public override void OnUpdate()
    {
        if (m_gImage != null)
        {
            InjurryIndicationRotateFun();
        }
    }
}

/// <summary>
/// Sniper-rifle variant; its code is the same as PistolIndication's except that the kind is
/// SniperRifle.
/// </summary>
public class SniperRifleIndication : IndicationBase
{

    public override void OnAwake()
    {
        base.OnAwake();
        injuryType = IndicationType.SniperRifle;
        // Index 0 is stored as the far image and index 1 as the near image. A null result leaves
        // both unset and only logs a warning.
        GImage[] GimageArr = InjuryIndication._Instance.poolInst.GetgImage(injuryType);
        if (GimageArr != null)
        {
            farGimage = GimageArr[0];
            nearGimage = GimageArr[1];
        }
        else
        {
            WelvoLor.LogManager.LogWarningFormat("Not Found Indication Gimages");
        }
    }

    public override void Play(Vector3 SocrcePos, float n_angle, float addRatio,Action doPlayerAfter = null)
    {
        base.Play(SocrcePos, n_angle, addRatio,doPlayerAfter);
        if (m_gImage != null)
        {
            Vector3 _oldPos = m_gImage.position;
            Vector2 p = IndicationTools.GetAnyPosByCircle(m_gImage.actualHeight, m_angle, _oldPos);
            Vector2 targetPos = GetGImagePosByaddRatio(_oldPos, p, m_angle, addRatio); ;
            m_gImage.position = targetPos;
            //旋转
            InjurryIndicationRotateFun();
            m_gImage.visible = true;
            // Same four-stage fade as the pistol indicator: alpha 1 in 0.2 s, 0.6 in 0.3 s, held
            // 1.5 s, then 0 in 0.3 s.
            imageTween = m_gImage.TweenFade(1, 0.2f).OnComplete(() => {
                imageTween = m_gImage.TweenFade(0.6f, 0.3f).OnComplete(() => {
                    imageTween = m_gImage.TweenFade(0.6f, 1.5f).OnComplete(() =>
                    {
                        imageTween = m_gImage.TweenFade(0, 0.3f).OnComplete(() =>
                        {
                            m_gImage.visible = false;
                            if (doPlayerAfter != null)
                                doPlayerAfter();
                            gameObject.SetActive(false);
                        });
                    });
                });
            });
        }
    }

    public override void Stop(Action doPlayerAfter = null)
    {
        base.Stop(doPlayerAfter);
        // A killed fade skips its OnComplete, so the callback and deactivation in Play do not run.
        imageTween.Kill(false);
    }

    public override void InitShowAttribute()
    {

    }

    public override void OnUpdate()
    {
        if (m_gImage != null)
        {
            InjurryIndicationRotateFun();
        }
    }
}

/// <summary>
/// Fixed-point 2D vector. Its Y component maps to the world z axis when converted to a Vector3.
/// </summary>
public struct FVector2
{
    public FInt X;
    public FInt Y;

    public Vector2 ToVector2()
    {
        Vector2 v;
        v.x = (float)this.X.ToDouble();
        v.y = (float)this.Y.ToDouble();
        return v;
    }

    public Vector3 ToVector3()
    {
        Vector3 v;
        v.x = (float)this.X.ToDouble();
        // Projects onto the ground plane: height is always 0, and the 2D Y becomes world z.
        v.y = 0;
        v.z = (float)this.Y.ToDouble();
        return v;
    }

    public static FVector2 Create(FInt X, FInt Y)
    {
        FVector2 v;
        v.X = X;
        v.Y = Y;
        return v;
    }

    /// <summary>
    /// Each float goes through FInt.Create. The implicit Vector2 conversion below uses this path,
    /// so any precision loss from that conversion applies there too.
    /// </summary>
    public static FVector2 Create(Vector2 v)
    {
        FVector2 newV;
        newV.X = FInt.Create(v.x);
        newV.Y = FInt.Create(v.y);
        return newV;
    }

    public static FVector2 VectorAdd(FVector2 F1, FVector2 F2)
    {
        FVector2 pNew = default(FVector2);
        pNew.X = F1.X + F2.X;
        pNew.Y = F1.Y + F2.Y;
        return pNew;
    }


    /// <summary>
    /// 两FVector2相减
    /// </summary>
    /// <param name="F1"></param>
    /// <param name="F2"></param>
    /// <returns></returns>
    public static FVector2 VectorSubtract(FVector2 F1, FVector2 F2)
    {
        FVector2 pNew = default(FVector2);
        pNew.X = F1.X - F2.X;
        pNew.Y = F1.Y - F2.Y;
        return pNew;
    }

    /// <summary>
    /// vector 除
    /// </summary>
    /// <param name="F1"></param>
    /// <param name="Divisor"></param>
    /// <returns></returns>
    public static FVector2 VectorDivide(FVector2 F1, int Divisor)
    {
        FVector2 pNew = default(FVector2);
        // Divides each component by an integer using FInt's own division operator.
        pNew.X = F1.X / Divisor;
        pNew.Y = F1.Y / Divisor;
        return pNew;
    }


    public bool Equal(FVector2 other)
    {
        // Exact component equality through FInt's ==, with no tolerance.
        return (X == other.X && Y == other.Y);
    }

    public static implicit operator Vector2(FVector2 v)
    {
        return v.ToVector2();
    }
    public static implicit operator FVector2(Vector2 v)
    {
        return Create(v);
    }
}
/// <summary>
/// Fixed-point 3D vector with two subtraction paths: VectorSubtract uses FInt arithmetic, while
/// operator - works directly on raw values.
/// </summary>
public struct FVector3
{
    public FInt X;
    public FInt Y;
    public FInt Z;

    public Vector3 ToVector3()
    {
        Vector3 v;
        v.x = (float)this.X.ToDouble();
        v.y = (float)this.Y.ToDouble();
        v.z = (float)this.Z.ToDouble();
        return v;
    }

    public static FVector3 Create(FInt X, FInt Y, FInt Z)
    {
        FVector3 v;
        v.X = X;
        v.Y = Y;
        v.Z = Z;
        return v;
    }

    public static FVector3 Create(Vector3 v)
    {
        FVector3 newV;
        newV.X = FInt.Create(v.x);
        newV.Y = FInt.Create(v.y);
        newV.Z = FInt.Create(v.z);
        return newV;
    }

    public static FVector3 VectorAdd(FVector3 F1, FVector3 F2)
    {
        FVector3 pNew = default(FVector3);
        pNew.X = F1.X + F2.X;
        pNew.Y = F1.Y + F2.Y;
        pNew.Z = F1.Z + F2.Z;
        return pNew;
    }

    /// <summary>
    /// 两FVector3相减
    /// </summary>
    /// <param name="F1"></param>
    /// <param name="F2"></param>
    /// <returns></returns>
    public static FVector3 VectorSubtract(FVector3 F1, FVector3 F2)
    {
        FVector3 pNew = default(FVector3);
        pNew.X = F1.X - F2.X;
        pNew.Y = F1.Y - F2.Y;
        pNew.Z = F1.Z - F2.Z;
        return pNew;
    }

    /// <summary>
    /// vector 除
    /// </summary>
    /// <param name="F1"></param>
    /// <param name="Divisor"></param>
    /// <returns></returns>
    public static FVector3 VectorDivide(FVector3 F1, int Divisor)
    {
        FVector3 pNew = default(FVector3);
        pNew.X = F1.X / Divisor;
        pNew.Y = F1.Y / Divisor;
        pNew.Z = F1.Z / Divisor;
        return pNew;
    }

    /// <summary>
    /// Subtracts raw values directly without going through FInt's operators. For plain subtraction
    /// this gives the same values as VectorSubtract.
    /// </summary>
    public static FVector3 operator -(FVector3 one, FVector3 other)
    {
        FVector3 pNew = default(FVector3);
        pNew.X.RawValue = one.X.RawValue - other.X.RawValue;
        pNew.Y.RawValue = one.Y.RawValue - other.Y.RawValue;
        pNew.Z.RawValue = one.Z.RawValue - other.Z.RawValue;
        return pNew;

    }

    /// <summary>
    /// Multiplying two raw values doubles the fractional scale, so shifting right by 12 restores
    /// it. For example, raw 8192 times raw 6144 is 50331648, and shifted by 12 that is 12288.
    /// </summary>
    public static FVector3 operator *(FVector3 one, FInt other)
    {
        FVector3 pNew = default(FVector3);
        pNew.X.RawValue = (one.X.RawValue * other.RawValue) >> 12;
        pNew.Y.RawValue = (one.Y.RawValue * other.RawValue) >> 12;
        pNew.Z.RawValue = (one.Z.RawValue * other.RawValue) >> 12;
        return pNew;
    }


    public bool Equal(FVector3 other)
    {
        // Exact match of all three components; no epsilon is applied.
        return (X == other.X && Y == other.Y && Z == other.Z);
    }

    public static implicit operator Vector3(FVector3 v)
    {
        return v.ToVector3();
    }

    public static implicit operator FVector3(Vector3 v)
    {
        return Create(v);
    }
}
