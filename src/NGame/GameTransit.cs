/*
 * Scene-less game that is current during a transition; starting it starts the TransitManager given
 * as its parameter, which must be one, since any other value becomes null.
 */
using UnityEngine;
using NFramework;
using WelvoLor;
using NUIExport;

namespace NGame
{
    public class GameTransit : GameBase
    {
		NGame.NTransit.TransitManager m_TransitManager;
		
        public GameTransit( GameType gameType, object gameParams ) : base( gameType )
        {
			m_TransitManager = gameParams as NGame.NTransit.TransitManager;
        }

        public override string SceneName()
        {
			return string.Empty;
        }

		public override void OnStart()
		{
			base.OnStart();
			m_TransitManager.StartTransit();
		}
	}
}
