/*
 * Base class for directional hit cues and audio cues. Unity's Awake, Start and Update forward to
 * virtual hooks that subclasses override. One Play overload records the attack position and
 * chooses a far or near image by distance. The other Play overload stores a target transform for
 * loader-based cues. Stop hides both kinds of graphic and runs the given callback. The helper
 * methods compute the offset position and rotation of the image.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;

/// <summary>
/// 受击指示方向和锚点控制类
/// </summary>
public class IndicationBase : MonoBehaviour
{
    [HideInInspector]
    protected Transform targetTrans;//目标角色

    [HideInInspector]
    protected GImage m_gImage;

    [HideInInspector]
    protected GLoader m_gLoader;

    [HideInInspector]
    public float m_angle;//计算后的实际力向角

    [HideInInspector]
    public float n_angle;//法线角度

    [HideInInspector]
    public float trans_angle;//转换角度

    [HideInInspector]
    protected float m_angleAdtio;//附加角度，音效使用

    [HideInInspector]
    public IndicationType injuryType;//受击类型；

    protected System.Action doPlayerAfter;//播放结束后的回调

    protected Vector3 m_SocrcePos;

    protected Tween imageTween;
    protected GImage farGimage;
    protected GImage nearGimage;

    private float _playTime = 0;
    public float playTime
    {
        get
        {
            return _playTime;
        }
    }

    Color _defaultColor = Color.red;
    public Color defaultColor
    {
        get
        {
            return _defaultColor;
        }
    }

    /// <summary>
    /// 自己的Update函数,防止继承有问题
    /// </summary>
    void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// 自己的Start函数,防止继承有问题
    /// </summary>
    void Start()
    {
        OnStart();
    }

    void Awake()
    {
        OnAwake();
    }

    public virtual void OnAwake()
    {
    }

    public virtual void OnStart()
    {
        
    }

    public virtual void OnUpdate()
    {

    }


    /// <summary>
    /// 开始显示
    /// </summary>
    /// <param name="SocrcePos">敌人攻击位置</param>
    public virtual void Play(Vector3 SocrcePos, float n_angle, float addRatio , System.Action doPlayerAfter = null)
    {
        m_SocrcePos = SocrcePos;

        float localPlayerToEnemyDis = IndicationTools.GetLocalPlayerToEnemyDis(SocrcePos);
        if (localPlayerToEnemyDis < 0)
        {
            WelvoLor.LogManager.LogWarningFormat("LocalPlayer is null");
            return;
        }

        // The attacker counts as far at a distance of 50 or more; below that the near image is
        // used. Both images must have been filled by the subclass in OnAwake.
        m_gImage = localPlayerToEnemyDis >= 50 ? farGimage : nearGimage;
        m_gImage.alpha = 1;
        this.n_angle = n_angle;
        // The start time is recorded so callers can read playTime to tell how long ago the cue
        // began.
        _playTime = Time.time;
    }

    /// <summary>
    /// 开始显示
    /// </summary>
    /// <param name="targetTrans">目标角色</param>
    public virtual void Play(Transform targetTrans, System.Action doPlayerAfter = null)
    {
        this.targetTrans = targetTrans;
        if (m_gLoader != null)
        {
            m_gLoader.visible = true;
        }
        // A null callback leaves any earlier stored callback in place instead of clearing it.
        if (doPlayerAfter != null)
        {
            this.doPlayerAfter = doPlayerAfter;
        }
    }

    /// <summary>
    /// 停止显示
    /// </summary>
    public virtual void Stop(System.Action doStopAfter = null)
    {
        // Deactivating the object also stops Update, so OnUpdate no longer moves or rotates the
        // cue.
        gameObject.SetActive(false);
        if (m_gImage != null)
        {
            m_gImage.alpha = 0;
            m_gImage.visible = false;
        }

        if (m_gLoader != null)
        {
            m_gLoader.visible = false;
        }

        if (doStopAfter != null)
        {
            doStopAfter();
        }
    }

    /// <summary>
    /// 初始化花费的时间
    /// </summary>
    public virtual void InitShowAttribute()
    {
    }

    /// <summary>
    /// 初始化回收指示的属性
    /// </summary>
    public virtual void InitCloseAttribute()
    {
    }

    /// <summary>
    ///  计算角度偏转带来的偏移位置变化
    /// </summary>
    protected Vector2 GetGImagePosByaddRatio(Vector2 p, Vector2 q, float angle, float addratio)
    {
        // On the vertical axis only y changes. At 0 degrees y becomes (2 - addratio) times p.y,
        // and at 180 degrees it becomes addratio times p.y. For example, with p.y 100 and addratio
        // 0.5, 0 degrees gives y 150 and 180 degrees gives y 50. With addratio 1, the point does
        // not move.
        if (angle == 0 || Mathf.Abs(angle) == 180)
        {
            float y = p.y + (angle == 0 ? (1 - addratio) * p.y : (addratio - 1) * p.y);
            return new Vector2(p.x, y);
        }
        else
        {
            //计算角度的斜率，获取对应的点位置
            float x = p.x + (angle < 0 ? (1 - addratio) * p.x : (addratio - 1) * p.x);
            // For other angles, x is scaled the same way by the sign of the angle, and y comes
            // from Math3d.LinearFunction2DFull using that x and the points p and q.
            return new Vector2(x, Math3d.LinearFunction2DFull(x, p.x, p.y, q.x, q.y));
        }
    }

    /// <summary>
    /// 计算力向并且设置旋转值
    /// </summary>
    protected void InjurryIndicationRotateFun()
    {
        float new_angle = IndicationTools.ComputeIndicationAngle(m_SocrcePos);
        float new_trans_angle;
        IndictionAngleType angleType = IndicationTools.GetAngleTrans(new_angle, out new_trans_angle);

        // The final rotation is the live angle to the source plus the normal angle given at Play.
        m_angle = new_angle + n_angle;
        trans_angle = new_trans_angle;
        //计算角度和图片锚点transangle
        m_gImage.rotation = m_angle;
    }
}
