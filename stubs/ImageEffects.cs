// Stand-ins for the camera's image effects (MotionBlur, GlowEffect): plain behaviours, nothing is rendered
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}

public class GlowEffect : MonoBehaviour
{
	public Color glowTint;
}
