using UnityEngine;

public class CameraScript : MonoBehaviour {

	public PlayerScript player;

	void LateUpdate()
	{
		if (player.HasRagdoll())
		{
			Vector3 position = transform.position;
			position.x = player.GetPositionX();
			transform.position = position;
		}
	}

	// the world x seen from the screen's left edge
	public float GetScreenX(float worldX)
	{
		Camera camera = GetComponent<Camera>();
		return worldX - (transform.position.x - camera.orthographicSize * camera.aspect);
	}
}
