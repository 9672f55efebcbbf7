/*
 * Tests stopping and restarting coroutines from key presses. Releasing 1 to 4 stops all four
 * tracked coroutines, then starts one that prints, waits four seconds and prints again, so only
 * the most recent one reaches its stop message.
 */
using UnityEngine;
using System.Collections;

public class TestScript1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
			// These enumerators are never started; filling the fields gives stopAll a non-null
			// value for each one before any key is used.
			abc_1=abc1_co(1);
			abc_2=abc2_co(1);
			abc_3=abc3_co(1);
			abc_4=abc4_co(1);
	}
	
	// Update is called once per frame
	void Update () {
		if(PRIDALIN.InputX.GetMouseButtonDown(0))
		{
			print("start");
		}

		 if (PRIDALIN.InputX.GetKeyUp(KeyCode.Alpha1)) {
			abc1(1);
		}
		else if(PRIDALIN.InputX.GetKeyUp(KeyCode.Alpha2))
		{
			abc2(1);
		}
		else if(PRIDALIN.InputX.GetKeyUp(KeyCode.Alpha3))
		{
			abc3(1);
		}
		else if(PRIDALIN.InputX.GetKeyUp(KeyCode.Alpha4))
		{
			abc4(1);
		}
	}

	#region variable declaration

	IEnumerator abc_1;
	IEnumerator abc_2;
	IEnumerator abc_3;
	IEnumerator abc_4;

	#endregion

 void abc1(float abc)
	{
		print("asdf");
		stopAll();
		StartCoroutine(abc_1=abc1_co(abc));
			}

	IEnumerator abc1_co(float abc)
	{
		print("abc1_start");
		yield return new WaitForSeconds(4);
		print("abc1_stop");
	}

	void abc2(float abc)
	{
		stopAll();
		StartCoroutine(abc_2=abc2_co(abc));
	}

	IEnumerator abc2_co(float abc)
	{
		print("abc2_start");
		yield return new WaitForSeconds(4); 
		print("abc2_stop");
	}

	void abc3(float abc)
	{
		stopAll();
		StartCoroutine(abc_3=abc3_co(abc));
	}
	
	IEnumerator abc3_co(float abc)
	{
		print("abc3_start");
		yield return new WaitForSeconds(4); 
		print("abc3_stop");
	}

	void abc4(float abc)
	{
		stopAll();
		StartCoroutine(abc_4=abc4_co(abc));
	}
	
	IEnumerator abc4_co(float abc)
	{
		print("abc4_start");
		yield return new WaitForSeconds(4); 
		print("abc4_stop");
	}

	/// <summary>
	/// Stops coroutines by their stored enumerators, so each field must be reassigned when its
	/// coroutine starts, as the abc methods do.
	/// </summary>
	void stopAll()
	{
		StopCoroutine(abc_1);
		StopCoroutine(abc_2);
		StopCoroutine(abc_3);
		StopCoroutine(abc_4);
	}
}
