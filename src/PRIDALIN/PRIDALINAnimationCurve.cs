
namespace PRIDALIN
{
	/// <summary>
	/// The ease that Animation2D samples: slow at both ends.
	/// </summary>
	[System.Serializable]
	public class PRIDALINAnimationCurve {
		
		public float Evaluate(float time){
			return time * time * (3f - 2f * time);
		}
	}
}
