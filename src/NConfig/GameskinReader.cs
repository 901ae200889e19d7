using System;
using System.Collections.Generic;
using System.IO;

namespace NConfig
{
	/// <summary>
	/// GameskinHelper
	/// </summary>
	public static class GameskinReader
	{
		/// <summary>
		/// Config Skin
		/// </summary>
		public static Gameskin Gameskin;

		/// <summary>
		/// SkinTable
		/// </summary>
		public static Dictionary<int, Gameskin.Types.StSkin> Skin { get; private set; }

		/// <summary>
		/// data Tran
		/// </summary>
		private static void Trans()
		{
			// Each read replaces the previous table with a new one, sized to the value count.
			Skin = new Dictionary<int, Gameskin.Types.StSkin>(Gameskin.SkinValue.Count);
			for (var i = 0; i < Gameskin.SkinValue.Count; i++)
			{
				// Indexer assignment means a repeated key keeps the last value instead of
				// throwing. SkinKey must be at least as long as SkinValue.
				Skin[Gameskin.SkinKey[i]] = Gameskin.SkinValue[i];
			}
		}

		/// <summary>
		/// read binary stream
		/// </summary>
		/// <param name="stream"><see cref="Stream"/></param>
		public static void Read(Stream stream)
		{
			Gameskin = Gameskin.Parser.ParseFrom(stream);
			Trans();
		}

		/// <summary>
		/// read binary buffer
		/// </summary>
		/// <param name="stream">bufffer</param>
		public static void Read(byte[] stream)
		{
			Gameskin = Gameskin.Parser.ParseFrom(stream);
			Trans();
		}
	}
}
