/*
 * Adds a switchable Rigidbody2D to ObsBase. Register applies onStartBody, Unregister makes the
 * body kinematic, and SetRigidbodyState adds a body when one is needed but missing.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace



public class ObsRigidbody : ObsBase
{
	public bool onStartBody;
	protected Rigidbody2D mbody2D;
	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void Register()
	{
		base.Register();
        mbody2D = GetComponent<Rigidbody2D>();
        SetRigidbodyState(onStartBody);
    }

	public override void Unregister()
	{
		base.Unregister();
		SetRigidbodyState(false);
	}

	public void SetRigidbodyState(bool isDynamic)
	{
		if (isDynamic)
		{
			if (mbody2D == null)
                mbody2D = gameObject.AddComponent<Rigidbody2D>();
            mbody2D.bodyType = RigidbodyType2D.Dynamic;
		}
		else
		{
			// With no body present, switching off does nothing.
			if (mbody2D != null)
                mbody2D.bodyType = RigidbodyType2D.Kinematic;
		}
	}
}
