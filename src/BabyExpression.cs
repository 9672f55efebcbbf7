/*
 * Animates facial blend shapes on a skinned mesh. Awake starts an endless blink loop. Each public
 * Smile, Sad, Happy or Angry call starts a coroutine that ramps one shape up to full weight, holds
 * it for the given time and ramps it back to zero. The static isPlay flag lets only one of these
 * four expressions run at a time, and a call made while another is playing is dropped.
 */
using UnityEngine;
using System.Collections;

public class BabyExpression : MonoBehaviour {


	public SkinnedMeshRenderer skinnedMeshRenderer;

	private int leftEyeBlinkIndex = 0;
	private int rightEyeBlinkIndex = 1;
	private int smileIndex=2;
	private int angryIndex=3;
	private int happyIndex=4;
	private int sadIndex=5;
	/// <summary>
	/// Static, so it is shared by every instance; false while any expression coroutine runs.
	/// </summary>
	private static bool isPlay;

	private static BabyExpression instance;
	public static BabyExpression Instance
	{
		get
		{
			return instance;
		}
	}

	[ContextMenu("get Baby Reference")]
	public void  getReference()
	{
		// Editor context-menu helper that fills skinnedMeshRenderer from the scene object named
		// girl_model3.
		skinnedMeshRenderer=GameObject.Find("girl_model3").GetComponent<SkinnedMeshRenderer>();
	}

	void Awake()
	{
		instance=GetComponent<BabyExpression>();
		StartCoroutine(eyeBlink_Coroutine());
		isPlay=true;
	}

	void Update () 
	{
		
	}

	/// <summary>
	/// Every 10 seconds it plays one of four expressions held for 2 seconds; int Random.Range(1,5)
	/// returns 1 to 4, so every case can occur.
	/// </summary>
	IEnumerator randomExpresion()
	{
		while(true)
		{
			switch (Random.Range(1,5)) {
			case 1:
				Sad(2);
				break;
			case 2:
				Happy(2);
				break;
			case 3:
				Smile(2);
				break;
			case 4:
				Angry(2);
				break;
			}
			yield return new WaitForSeconds(10);
		}
	}

	/// <summary>
	/// Raises both eyelid weights from 0 to 100 in steps of 10, one step per frame over eleven
	/// frames, then lowers them back to 0 the same way. It then waits 3 seconds and starts a fresh
	/// copy of itself to blink again.
	/// </summary>
	IEnumerator eyeBlink_Coroutine()
	{
		float value = 0;
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(leftEyeBlinkIndex,value);
			skinnedMeshRenderer.SetBlendShapeWeight(rightEyeBlinkIndex,value);
			value +=10;
			if(value>=101)
				break;
			yield return 0;
		}

		value = skinnedMeshRenderer.GetBlendShapeWeight(leftEyeBlinkIndex);
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(leftEyeBlinkIndex,value);
			skinnedMeshRenderer.SetBlendShapeWeight(rightEyeBlinkIndex,value);
			value -= 10;
			if(value<=-1)
				break;
			yield return 0;
		}
		skinnedMeshRenderer.SetBlendShapeWeight(leftEyeBlinkIndex,0);
		skinnedMeshRenderer.SetBlendShapeWeight(rightEyeBlinkIndex,0);
		yield return new WaitForSeconds(3);

		StartCoroutine(eyeBlink_Coroutine());
	}

	public void Smile(float smileHoldTime)
	{
		if(isPlay)
		{
			StartCoroutine(Smile_Coroutine(smileHoldTime));
		}
	}
	/// <summary>
	/// Ramps up from the current weight; from 0 it sets 0, 10 … 100 and stops once the value passes
	/// 100. The hold and ramp down always start from exactly 100, and isPlay is restored only after
	/// the weight is back at 0.
	/// </summary>
	IEnumerator Smile_Coroutine(float time)
	{
		isPlay=false;
		float smileValue=skinnedMeshRenderer.GetBlendShapeWeight(smileIndex);
		float differnceValue=10;
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(smileIndex,smileValue);
			smileValue+=differnceValue;
			if(smileValue>=101)
				break;
			yield return 0;
		}
		smileValue=100;
		yield return new WaitForSeconds(time);
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(smileIndex,smileValue);
			smileValue-=differnceValue;
			if(smileValue<=-1)
				break;
			yield return 0;
		}
		skinnedMeshRenderer.SetBlendShapeWeight(smileIndex,0);
		isPlay=true;
	}

	public void Sad(float smileHoldTime)
	{
		if(isPlay)
		{
			StartCoroutine(Sad_Coroutine(smileHoldTime));
		}
	}
	/// <summary>
	/// Same ramp, hold and release as Smile_Coroutine, applied to the sad shape.
	/// </summary>
	IEnumerator Sad_Coroutine(float time)
	{
		isPlay=false;
		float sadValue=skinnedMeshRenderer.GetBlendShapeWeight(sadIndex);
		float differnceValue=10;
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(sadIndex,sadValue);
			sadValue+=differnceValue;
			if(sadValue>=101)
				break;
			yield return 0;
		}
		sadValue=100;
		yield return new WaitForSeconds(time);
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(sadIndex,sadValue);
			sadValue-=differnceValue;
			if(sadValue<=-1)
				break;
			yield return 0;
		}
		skinnedMeshRenderer.SetBlendShapeWeight(sadIndex,0);
		isPlay=true;
	}

	public void Happy(float smileHoldTime)
	{
		if(isPlay)
		{
			StartCoroutine(Happy_Coroutine(smileHoldTime));
		}
	}
	/// <summary>
	/// Same ramp, hold and release, applied to the happy shape.
	/// </summary>
	IEnumerator Happy_Coroutine(float time)
	{
		isPlay=false;
		float happyValue=skinnedMeshRenderer.GetBlendShapeWeight(happyIndex);
		float differnceValue=10;
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(happyIndex,happyValue);
			happyValue+=differnceValue;
			if(happyValue>=110)
				break;
			yield return 0;
		}
		happyValue=100;
		yield return new WaitForSeconds(time);
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(happyIndex,happyValue);
			happyValue-=differnceValue;
			if(happyValue<=-1)
				break;
			yield return 0;
		}
		skinnedMeshRenderer.SetBlendShapeWeight(happyIndex,0);
		isPlay=true;
	}

	public void Angry(float smileHoldTime)
	{
		if(isPlay)
		{
			StartCoroutine(Angry_Coroutine(smileHoldTime));
		}
	}
	/// <summary>
	/// Same ramp, hold and release, applied to the angry shape.
	/// </summary>
	IEnumerator Angry_Coroutine(float time)
	{
		isPlay=false;
		float angryValue=skinnedMeshRenderer.GetBlendShapeWeight(angryIndex);
		float differnceValue=10;
		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(angryIndex,angryValue);
			angryValue+=differnceValue;
			if(angryValue>=101)
				break;
			yield return 0;
		}

		angryValue=100;
		yield return new WaitForSeconds(time);

		while(true)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(angryIndex,angryValue);
			angryValue-=differnceValue;
			if(angryValue<=-1)
				break;
			yield return 0;
		}
		skinnedMeshRenderer.SetBlendShapeWeight(angryIndex,0);
		isPlay=true;
	}
}
