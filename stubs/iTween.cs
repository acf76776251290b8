// Stands in for the iTween plug-in: ScaleTo scales an object to a size over the given time, and Stop
// ends the tweens running on an object.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = scale;
		tween.time = time;
	}

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>()) { tween.enabled = false; Destroy(tween); }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, elapsed / time);
		if (elapsed >= time) Destroy(this);
	}
}
