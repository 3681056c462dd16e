// Stand-ins for the 2DxFX shader effects: behaviours that draw nothing.
using UnityEngine;

public class _2dxFX_Lightning : MonoBehaviour { }

public class _2dxFX_NoiseAnimated : MonoBehaviour { }

public class _2dxFX_Smoke : MonoBehaviour
{
	public float _Value2;
}
