/*
 * UI mediator whose lifecycle overrides only call their base versions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameMenuMediator : UIMediator
{
	public override void BindElement()
	{
		base.BindElement();
	}

	public override void OnOpen()
	{
		base.OnOpen();
	}

	public override void OnRegister()
	{
		base.OnRegister();
	}

	public override void OnUnRegister()
	{
		base.OnUnRegister();
	}
}
