using UnityEngine;

namespace EE
{
	/// <summary>
	/// One player's line on the game summary.
	/// </summary>
	public class PlayerProfile
	{
		public string name;
		public Color playerColor;
		public string playerScore;
		public Texture2D profileImage;
		public Texture2D profileScoreDot;
	}
}
