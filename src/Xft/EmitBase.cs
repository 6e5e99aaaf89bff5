/*
 * A frame rectangle with unsigned 16-bit fields, each from 0 to 65535, plus two Xft enums.
 */
using UnityEngine;
namespace Xft
{
	public struct EanFrame
	{
		public ushort X;
		public ushort Y;
		public ushort Width;
		public ushort Height;
	}
	public enum STYPE
	{
		BILLBOARD = 0,
		BILLBOARD_SELF ,
		XY,
		BILLBOARD_Y,
	}

	public enum ORIPOINT
	{
		CENTER = 0,
		LEFT_UP = 1,
		LEFT_BOTTOM = 2,
		RIGHT_BOTTOM = 3,
		RIGHT_UP = 4,
		BOTTOM_CENTER = 5,
		TOP_CENTER = 6,
		LEFT_CENTER = 7,
		RIGHT_CENTER = 8,
	}


}
