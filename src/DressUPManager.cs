/*
 * Keeps the selected outfit as static indices that every caller shares. Choosing a dress sets top
 * and bottom to 11, and choosing a top or bottom sets dress to 11. ResetDressUp puts every field
 * back to its initial value.
 */
using UnityEngine;

public class DressUPManager : MonoBehaviour {
	
	public static int dress;
	public static int top=11;
	public static int bottom=11;
	public static int shoes;
	public static int glass=11;
	public static int eye;
	public static int hair;
	public static int hairband;
    public static int necklace = 11;
	public static int earring;
	
	
	
	public static void SetDress(int no){
		
		dress = no;
		top = 11;
		bottom = 11;
	}
	
	
	
	public static void SetTop(int no){
		
		top = no;
		dress = 11;
	}
	
	
	
	public static void SetButtom(int no){
		
		bottom = no;	
		dress = 11;
	}
	
	
	
	public static void ResetDressUp(){
		
		dress = 0;
		hair = 0;
		top=11;
		bottom=11;
		shoes = 0;
		glass=11;
		eye = 0;
		hairband=0;
		necklace =11;
		earring=0;
	}
	
	
	
}
