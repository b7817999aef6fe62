// Stand-in for Unity's SpriteRenderer: nothing is drawn. Its bounds come from the sprite's size and
// the transform; it is visible when those bounds overlap the main camera's orthographic view.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public bool flipX;

		public Bounds bounds
		{
			get
			{
				Vector2 size = sprite == null ? Vector2.zero : sprite.size;
				return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0f));
			}
		}

		public bool isVisible
		{
			get
			{
				Camera camera = Camera.main;
				if (!enabled || camera == null)
				{
					return false;
				}
				Vector3 view = camera.transform.position;
				float halfHeight = camera.orthographicSize;
				float halfWidth = halfHeight * camera.aspect;
				Bounds box = bounds;
				return box.center.x + box.extents.x > view.x - halfWidth && box.center.x - box.extents.x < view.x + halfWidth
					&& box.center.y + box.extents.y > view.y - halfHeight && box.center.y - box.extents.y < view.y + halfHeight;
			}
		}
	}
}
