/*
 * Calls an action once the given seconds of game time have passed, on a coroutine of the single
 * instance that Instance finds or makes.
 */
using System.Collections;
using UnityEngine;
using PRIDALIN;

namespace PrileTec.Tools
{
	public class CallBackDelay : PRIDALINSingleton<CallBackDelay> {
		
		public void WaitAndCall(float seconds, System.Action action){
			StartCoroutine(Wait(seconds, action));
		}
		
		IEnumerator Wait(float seconds, System.Action action){
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
