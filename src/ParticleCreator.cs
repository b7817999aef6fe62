using UnityEngine;

public class ParticleCreator : MonoBehaviour {

	public GameObject prefabParticle;

	public void CreateExplodeAndFallDownEffect(int count, Vector2 point)
	{
		CreateParticles(count, point, 2f, 5f);
	}

	public void CreateExplodeAndFallDownEffectExtendedSpeedY(int count, Vector2 point)
	{
		CreateParticles(count, point, 5f, 9f);
	}

	// flings the particles out at random; gravity brings them down
	private void CreateParticles(int count, Vector2 point, float minSpeedY, float maxSpeedY)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject particle = Instantiate(prefabParticle) as GameObject;
			particle.transform.position = point;
			particle.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-3f, 3f), Random.Range(minSpeedY, maxSpeedY));
		}
	}
}
