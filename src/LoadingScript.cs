/*
 * Publishes the scene's loading flag through a static self set in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScript : MonoBehaviour
{
	public static LoadingScript self;

	public bool show;

	public virtual void Awake()
	{
		self = this;
	}
}
