/*
 * Moves movingPiece around a ring of points centred on this object, heading for the next point on
 * arrival and wrapping after the last. For the vulture type it keeps the fly animation going
 * during play. During play, a laugh sound also plays whenever the piece is on the first point.
 */
using System;
using UnityEngine;

[Serializable]
public class pathMoverController : MonoBehaviour
{
	[Serializable]
	public enum moverType
	{
		vulture
	}

	public moverType curMover;

	public float pathRadius;
	public float lineLength;

	public float moveSpeed;

	public GameObject movingPiece;

	public int startingPoint;

	float circleSplit;
	float circumference;

	GameObject thisMover;

	LineRenderer pathLine;
	int curPlotPoint;

	Vector3[] plotPoint;

	public void Start()
	{
		// The point count truncates lineLength to an int, so 12.7 gives 12 points.
		plotPoint = new Vector3[(int)lineLength];

		thisMover = gameObject;

		FindCircumference();

		for (int i = 0; i < (int)lineLength; i++)
		{
			// Point i lies at angle circleSplit*i counterclockwise from +x around the position at
			// Start; moving the object later does not move the path.
			plotPoint[i] = new Vector3(
				transform.position.x + (pathRadius * Mathf.Cos(circleSplit * i)),
				transform.position.y + (pathRadius * Mathf.Sin(circleSplit * i)),
				0);
		}

		curPlotPoint = startingPoint;

		// startingPoint must be below the point count, or this indexing throws.
		movingPiece.transform.position = plotPoint[startingPoint];

		if (curMover == moverType.vulture)
			thisMover.animation.Play("vultureFly");
	}

	void FindCircumference()
	{
		circumference = 2 * Mathf.PI * pathRadius;
		// The angle step in radians is 2π/lineLength, whatever the radius. For example, 20 points
		// give 0.314 rad, one full lap.
		circleSplit = 2 * Mathf.PI / lineLength;
	}

	public void Update()
	{
		if (curMover == moverType.vulture && gameStates.gameState == gameStates.player.play && thisMover.animation.IsPlaying("vultureFly") == false)
			thisMover.animation.Play("vultureFly");

		if (gameStates.gameState == gameStates.player.play && movingPiece.transform.position == plotPoint[0])
			soundController.PlaySound((int)soundController.soundsD["vultureLaugh"], transform.position);

		if (movingPiece.transform.position != plotPoint[curPlotPoint])
		{
			movingPiece.transform.position = Vector3.MoveTowards(movingPiece.transform.position, plotPoint[curPlotPoint], (Time.deltaTime * moveSpeed));
		}
		else if (movingPiece.transform.position == plotPoint[curPlotPoint] && curPlotPoint < lineLength)
		{
			// Advance, then wrap: with 20 points, index 19 becomes 20 and wraps to 0. The
			// MoveTowards below starts the next leg in this same frame.
			curPlotPoint = curPlotPoint + 1;

			if (curPlotPoint >= lineLength)
				curPlotPoint = 0;

			movingPiece.transform.position = Vector3.MoveTowards(movingPiece.transform.position, plotPoint[curPlotPoint], (Time.deltaTime * moveSpeed));
		}
	}
}
