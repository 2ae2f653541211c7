// Stand-in for the waypoint mover of an outside asset: a straight path in place of the waypoints.
// It keeps the speed that ChangeSpeed sets and moves its object forward by it each second.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;

	public void ChangeSpeed (float value) => speed = value;

	void Update () => transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
}
