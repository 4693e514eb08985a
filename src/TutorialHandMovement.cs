/*
 * Starts a looping LeanTween on this object at Start. Either it moves the object along local x, or
 * it scales it back and forth. Because the tween ignores time scale, it keeps running while the
 * game is paused. Other movement types start nothing.
 */
using UnityEngine;

public class TutorialHandMovement : MonoBehaviour
{
	[SerializeField]
	private MovementType movementType;
	[SerializeField]
	private float speed = 2;
	[SerializeField]
	private float ValueForMovementInX = 120.0f;
	[SerializeField]
	private float ValueForScaleChange = 3.0f;

	void Start()
	{
		if (movementType == MovementType.Move)
		{
			LeanTween.moveLocalX(gameObject, transform.localPosition.x + ValueForMovementInX, 1.0f)
							 .setIgnoreTimeScale(true).setLoopType(LeanTweenType.linear).setSpeed(speed);
		}
		else if (movementType == MovementType.Scale)
		{
			LeanTween.scale(gameObject, Vector3.one * ValueForScaleChange, 1.0f)
							.setIgnoreTimeScale(true).setLoopType(LeanTweenType.pingPong).setSpeed(speed);
		}
	}
}
