/*
 * Runs callbacks after a delay as coroutines on one static instance, with an optional condition
 * checked first.
 */
using System;
using System.Collections;
using UnityEngine;

public class PGTaskManager : MonoBehaviour
{
	public static PGTaskManager inst;

	public void TimedMethod(float sec, Action action)
	{
		base.StartCoroutine(this._timedMethod(sec, action));
	}

	private IEnumerator _timedMethod(float sec, Action action)
	{
		// WaitForSeconds uses scaled time, and the coroutine stops if this object is disabled or
		// destroyed.
		yield return new WaitForSeconds(sec);
		if(action != null)
			action();
		yield break;
	}
	
	public void TimedMethod(float sec, Func<bool> predicate, Action action)
	{
		base.StartCoroutine(this._timedMethod(sec, predicate, action));
	}
	
	private IEnumerator _timedMethod(float sec, Func<bool> predicate, Action action)
	{
		yield return new WaitForSeconds(sec);
		// The predicate is checked once, after the wait, not during it.
		if(predicate() && action != null)
			action();
		yield break;
	}

	private void Awake()
	{
		inst = this;
	}

	private void OnDestroy()
	{
		inst = null;
	}

}
