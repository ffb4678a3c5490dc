/*
 * Records one cube move, meaning direction, grid cell and moved flag, for the solution trace.
 */
using UnityEngine;

public class LogMoveComponent
{
	public string direction;
	public float gridX;
	public float gridY;
	public bool moved;

	public LogMoveComponent(string direction, float gridX, float gridY, bool moved)
	{
		this.direction = direction;
		this.gridX = gridX;
		this.gridY = gridY;
		this.moved = moved;
	}
}
