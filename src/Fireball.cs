using UnityEngine;


public class Fireball : MonoBehaviour
{
	public float velocity = 500.0f;
	public float force = 500.0f;
	public float radius = 2.0f;
	public GameObject explotion;
  protected GameObject owner;

  public GameObject Owner
  {
    get { return owner; }
    set { owner = value; }
  }

  private Collider c = null;
  void Start ()
	{
    Invoke("EnableCollider", 0.2f);
  }

  private void EnableCollider()
  {
    c = GetComponent<Collider>();
    if(c)
    {
      c.enabled = true;
    }
  }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 2 || other.isTrigger)
		{
			return;
		}

		if (other.transform.root == owner.transform) //Dont hit the owner
		{
      return;
		}

		Collider[] ColliderInRadius = Physics.OverlapSphere(transform.position, radius);

		foreach (Collider collide in ColliderInRadius)
		{
			if (collide.GetComponent<Fireball>())
				continue;

			Rigidbody rigidbody = collide.GetComponent<Rigidbody>();

			if (rigidbody)
				rigidbody.AddExplosionForce(force, transform.position, radius);
		}

		Destroy(gameObject);

		GameObject explo = Instantiate(explotion) as GameObject;
		explo.transform.position = transform.position;
		Destroy (explo, 2.0f);
	}
}
