/*
 * Update is empty, so this component adds no per-frame behavior.
 */
using UnityEngine;

public class Prodavnica : MonoBehaviour
{
	private void Update()
	{
	}
}
