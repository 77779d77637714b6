using UnityEngine;

/// <summary>
/// Pushes this Rigidbody2D directly away from the point the player clicks or taps.
/// </summary>
public class moveAway : MonoBehaviour
{

	private Rigidbody2D rb;
		public float pushPower = 50.0f;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
		{
			// The camera conversion carries the camera's z, so it is dropped before normalizing to
			// keep the whole push in the XY plane.
			Vector3 forceDirection = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
			forceDirection.z = 0;
			forceDirection = forceDirection.normalized;
			rb.AddForce(forceDirection * pushPower, ForceMode2D.Force);
			// The velocity is set directly after AddForce, so its speed equals pushPower no matter
			// what the body's mass is.
			rb.velocity = forceDirection * pushPower;
		}
    }
}
