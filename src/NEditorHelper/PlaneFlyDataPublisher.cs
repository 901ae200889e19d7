/*
 * Draws the plane's takeoff and jump-off points as closed loops in the scene view and writes their
 * horizontal positions to a CSV file. Publish reads the GameObjects in rootPlaneTakeOff and
 * rootPlayerJumpOffPlane in list order, and OnDrawGizmos joins the same lists. Reordering a list
 * therefore changes both the file and the drawing.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using WelvoLor;
using UnityEditor;
using UnityEngine;

namespace NEditorHelper
{
    public class PlaneFlyDataPublisher : MonoBehaviour
    {
        public List<GameObject> rootPlayerJumpOffPlane;
        public List<GameObject> rootPlaneTakeOff;
        public int planeFlySpeed = 50;
        public int planeFlyHeight = 400;

        public void Refresh()
        {

        }

        public void Publish()
        {
            LogManager.LogDebug("生成点配置--开始");
            List<string> array = new List<string>(2);
            // The output is one line holding two quoted, bracketed lists separated by a comma,
            // takeoffs first. Example: takeoff raw values (10, 20) and (30, 40) give
            // "[10,20,30,40]", and an empty list gives "[]".
            string str = "\"[";
            //起飞点信息
            string takeoffs = string.Empty;
            foreach (var go in rootPlaneTakeOff)
            {
                if (takeoffs.Length == 0)
                {
                    // Only x and z are written, each converted with FInt.Create and taken as
                    // RawValue; height is dropped.
                    takeoffs = $"{FInt.Create(go.transform.position.x).RawValue},{FInt.Create(go.transform.position.z).RawValue}";
                }
                else
                {
                    takeoffs += $",{FInt.Create(go.transform.position.x).RawValue},{FInt.Create(go.transform.position.z).RawValue}";
                }
            }

            str += takeoffs + "]\",";
            str += "\"[";
            //跳伞点信息
            string jumppoints = string.Empty;
            foreach (var go in rootPlayerJumpOffPlane)
            {
                if (jumppoints.Length == 0)
                {
                    jumppoints = $"{FInt.Create(go.transform.position.x).RawValue},{FInt.Create(go.transform.position.z).RawValue}";
                }
                else
                {
                    jumppoints += $",{FInt.Create(go.transform.position.x).RawValue},{FInt.Create(go.transform.position.z).RawValue}";
                }
            }
            str += jumppoints + "]\"";

            string path = Path.Combine(Application.dataPath, "FinalAlive/EditorHelper/PlaneFlyData/PlaneFlyData.csv");
            // WriteAllBytes replaces any existing file, and throws if the folder under
            // Application.dataPath does not exist.
            File.WriteAllBytes(path, Encoding.UTF8.GetBytes(str));
            LogManager.LogDebugFormat("生成配置--结束");
        }

        /// <summary>
        /// Draws a vertical line from the first point down to y = 0, then a line between the two
        /// points.
        /// </summary>
        void drawNode(Transform from, Transform to)
        {
            Gizmos.color = Color.white;
            Vector3 end = from.position;
            end.y = 0;
            Gizmos.DrawLine(from.position, end);
            Gizmos.DrawLine(from.position, to.position);
        }

        public void OnDrawGizmos()
        {
            //绘制跳伞点
            for (int i = 1; i < rootPlayerJumpOffPlane.Count; i++)
            {
                // Each point i is joined to point i - 1, and the check below closes the loop from
                // the last point back to the first. A list with a single point shows only its drop
                // line.
                int next = i - 1;
                drawNode(rootPlayerJumpOffPlane[next].transform, rootPlayerJumpOffPlane[i].transform);
            }
            //结尾连接头部
            if (rootPlayerJumpOffPlane.Count > 0)
            {
                drawNode(rootPlayerJumpOffPlane[rootPlayerJumpOffPlane.Count - 1].transform, rootPlayerJumpOffPlane[0].transform);
            }
            //绘制起飞点
            for (int i = 1; i < rootPlaneTakeOff.Count; i++)
            {
                int next = i - 1;
                drawNode(rootPlaneTakeOff[next].transform, rootPlaneTakeOff[i].transform);
            }
            //结尾连接头部
            if (rootPlaneTakeOff.Count > 0)
            {
                drawNode(rootPlaneTakeOff[rootPlaneTakeOff.Count - 1].transform, rootPlaneTakeOff[0].transform);
            }
        }
    }
}
