/*
 * Plain settings object for a joystick: tuning values with defaults, the FairyGUI widgets it acts
 * on, and the active mode; it has no behaviour of its own.
 */
using FairyGUI;

namespace NUIInternal
{
    public class JoystickData
    {
        public enum EJoystickMode
        {
            RelativeCenter,
            MoveDelta,
        }

        //起始原点 false/ture 固定/会移动
        public bool m_btnCanMove = true;
        //摇杆的移动半径
        public int m_radius = 150;
        //固定位置 false/ture 右/左
        public   bool m_left = true;
        //方向的偏离范围(默认30 - 45) 
        public int m_accelerate_deviation = 45;
        //半径修正
        public bool m_radiusCorrecting = true;

        // 上部 加速 1档
        public int m_1st_mini = 1;
        public int m_1st_max = 106;
        public int m_1st_radius = 106;

        // 下部 加速 2档
        public int m_2nd_mini = 149;
        public int m_2nd_max = 150;
        public int m_2st_radius = 150;

        // 调节上下左右平衡
        public int m_up_adjustment = 1;
        public int m_dn_adjustment = 1;
        public int m_l_adjustment = 1;
        public int m_r_adjustment = 1;

        /// <summary>
        /// Widget references are null until assigned.
        /// </summary>
        public GComponent m_touchArea;
        public GButton m_btnJoystickMove;
        public GImage m_imgJoystickMove;
        public GImage m_imgJoystickArrow;
        public GImage m_imgJoystickCenter;

        /// <summary>
        /// Defaults to RelativeCenter, the first enum member, until assigned.
        /// </summary>
        public EJoystickMode m_mode;
        /// <summary>
        /// Has no initializer, so it is 0 until assigned.
        /// </summary>
        public int m_max_radius;
    }
}
