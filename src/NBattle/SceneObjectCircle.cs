/*
 * Circle scene object that scales and positions its child node from a radius and a 2D point.
 * RadiusPos does nothing until OnStart has found the node.
 */
using UnityEngine;
using System;
using WelvoLor;
using NFramework;
using NBattle;

namespace NBattle
{
	public class SceneObjectCircle : SceneObject
	{
		[System.NonSerialized]
		bool m_Start = false;

		Transform m_node = null;

		MeshRenderer m_MeshRenderer = null;
		Material m_Material = null;
		protected override void OnStart()
		{
			base.OnStart();
			m_node = this.transform.GetChild(0);

			m_MeshRenderer = m_node.GetChild(0).GetComponent<MeshRenderer>() as MeshRenderer;
			m_Material = m_MeshRenderer.material;

			m_node.localScale = new Vector3(2048, 2048, 2048);

			m_Start = true;

		}

		public void RadiusPos(float radius, Vector3 v)
		{
			if (m_Start == false)
				return;
			// Radius 30 gives scale (120, 200, 120), because the vertical scale never drops below
			// 200.
			float scal = radius * 4;
			float s = scal;
			if (s < 200)
				s = 200;
			m_node.localScale = new Vector3(scal, s, scal);

			float size = (radius * 4 / 3200);

			transform.localPosition = new Vector3(1024 - v.x * 2, 90f, v.y * 2 - 1024);
		}
	}
}
