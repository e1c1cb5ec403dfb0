/*
 * An arrow platform (666 right, 444 left, 888 up, 222 down). A moving block whose centre reaches
 * this cell is set on it and goes on at the same speed in the arrow's direction; isMoving takes
 * that direction, so the block's FixedUpdate probes the new way.
 */
using UnityEngine;
using System;

public class DirectionPlatform : MonoBehaviour
{
	// Indexed like BlockScript's directions: up, down, right, left.
	int[] arrows = {888, 222, 666, 444};
	Vector2[] ways = {Vector2.up, -Vector2.up, Vector2.right, -Vector2.right};
	void OnTriggerStay2D(Collider2D other)
	{
		BlockScript block = other.GetComponent<BlockScript>();
		if(block == null || block.isMoving < 0)
		{
			return;
		}
		Vector2 velocity = other.rigidbody2D.velocity;
		Vector2 ahead = (Vector2)transform.position - (Vector2)other.transform.position;
		Vector2 before = ahead + velocity * Time.deltaTime;
		// Turns on the frame the centre reaches the cell. A block leaving it was on the cell a frame
		// ago, give or take float error, and is not turned again.
		if(ahead.x * velocity.x + ahead.y * velocity.y <= 0 && before.x * velocity.x + before.y * velocity.y > 0.01f)
		{
			block.isMoving = Array.IndexOf(arrows, GetComponent<BlockType>().getBlockType());
			other.transform.position = new Vector3(transform.position.x, transform.position.y, other.transform.position.z);
			other.rigidbody2D.velocity = ways[block.isMoving] * (Mathf.Abs(velocity.x) + Mathf.Abs(velocity.y));
		}
	}
}
