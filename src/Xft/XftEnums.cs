/*
 * Xft effect options as enums; explicit numbers keep each stored value tied to its member.
 */
namespace Xft
{
	/// <summary>
	/// One member per affector kind, numbered 0 to 13.
	/// </summary>
	public enum AFFECTORTYPE
	{
		RotateAffector = 0,
		UVAffector = 1,
		UVRotAffector = 2,
		ScaleAffector = 3,
		ColorAffector = 4,
		GravityAffector = 5,
		BombAffector = 6,
		AirFieldAffector = 7,
		JetAffector = 8,
		VortexAffector = 9,
		TurbulenceAffector = 10,
		DragAffector = 11,
		SineAffector = 12,
		UVScaleAffector = 13,
	}

	public enum BOMBDECAYTYPE
	{
		None = 0,
		Linear = 1,
		Exponential = 2,
	}

	public enum BOMBTYPE
	{
		Planar = 0,
		Spherical = 1,
		Cylindrical = 2,
	}

	public enum COLLITION_TYPE
	{
		Sphere = 0,
		CollisionLayer = 1,
		Plane = 2,
	}

	public enum COLOR_CHANGE_TYPE
	{
		Constant = 0,
		Gradient = 1,
	}

	/// <summary>
	/// Same first three values as WRAP_TYPE, plus CURVE at 3.
	/// </summary>
	public enum COLOR_GRADUAL_TYPE
	{
		CLAMP = 0,
		LOOP = 1,
		REVERSE = 2,
		CURVE = 3,
	}

	public enum DIRECTION_TYPE
	{
		Planar = 0,
		Cone = 1,
		Sphere = 2,
		Cylindrical = 3,
	}

	public enum EEmitWay
	{
		ByRate = 0,
		ByDistance = 1,
		ByCurve = 2,
	}

	public enum EMITTYPE
	{
		POINT = 0,
		BOX = 1,
		SPHERE = 2,
		CIRCLE = 3,
		LINE = 4,
		Mesh = 5,
	}

	public enum GAFTTYPE
	{
		Planar = 0,
		Spherical = 1,
	}

	public enum MAGTYPE
	{
		Fixed = 0,
		/// <summary>
		/// Left at 1 so Curve01 keeps 2.
		/// </summary>
		Curve_OBSOLETE = 1,
		Curve01 = 2,
	}

	public enum MESHEMIT_TYPE
	{
		ByVertex = 0,
		ByTriangle = 1,
	}

	public enum RENDER_TYPE
	{
		Sprite = 0,
		RibbonTrail = 1,
		Cone = 2,
		CustomMesh = 3,
		Rope = 4,
		SphericalBillboard = 5,
	}

	/// <summary>
	/// NONE at 0 is the default value of an RSTYPE field.
	/// </summary>
	public enum RSTYPE
	{
		NONE = 0,
		SIMPLE = 1,
		CURVE = 2,
		CURVE01 = 3,
		RANDOM = 4,
	}

	public enum UVTYPE
	{
		None = 0,
		TextureSheetAnimation = 1,
		UVScroll = 2,
		UVScale = 3,
	}

	public enum UV_STRETCH
	{
		Vertical = 0,
		Horizontal = 1,
	}

	public enum WRAP_TYPE
	{
		CLAMP = 0,
		LOOP = 1,
		REVERSE = 2,
	}

	/// <summary>
	/// Not interchangeable with XftEventType: both share 0 to 2, but TimeScale is 4 here and 7
	/// there.
	/// </summary>
	public enum XEventType
	{
		CameraShake = 0,
		Sound = 1,
		Light = 2,
		CameraEffect = 3,
		TimeScale = 4,
	}

	public enum XftEventType
	{
		CameraShake = 0,
		Sound = 1,
		Light = 2,
		CameraRadialBlur = 3,
		CameraGlow = 4,
		CameraRadialBlurMask = 5,
		CameraColorInverse = 6,
		TimeScale = 7,
	}
}
