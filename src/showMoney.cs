/*
 * Each frame writes a total balance to this label: cual 1 shows red, 2 blue.
 */
using UnityEngine;

public class showMoney : MonoBehaviour
{
	public int cual;
	
	public showMoney(){}
	
	void Update(){
		if(cual==1){
			GetComponent<UILabel>().text=GestorMoney.totalRed.ToString()+"$";
		}
		
		if(cual==2){
			GetComponent<UILabel>().text=GestorMoney.totalBlue.ToString()+"$";
		}
	}
}
