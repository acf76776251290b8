/*
 * Component holding an Inspector-assigned camera that records, once, that OnEnable has run, in
 * edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class RageCamera : MonoBehaviour
{
	[SerializeField] private Camera _cameraMain = null;
	private bool _started = false;
	
	public void OnEnable()
	{
		// Later enables return here, leaving the flag set.
		if (_started) return;
		_started = true;
	}
}
