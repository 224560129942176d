/*
 * Each instance is one betting-board button chosen by cual: 0–6 stake on red slots, 7–13 on blue
 * slots in two-player mode, and 77 closes betting. Clicks act only while GestorTablero.apostando
 * is set, and Update redraws the slot label every frame from the GestorMoney arrays. Closing may
 * first add a random computer stake, then ends betting only if both sides' stakes fit their
 * balances.
 */
using UnityEngine;

public class boton : MonoBehaviour {
	public int cual;
	private UILabel[] labels;
	
	public boton () {}
	
	void OnClick(){
		
		if(GestorTablero.apostando){
			if(cual<7){
				
				incRedMoney(cual);
			}

			if (Init.twoPlayers && cual >= 7 && cual < 14){
				incBlueMoney(cual-7);
			}
			
			if(cual == 77){
				
				// The computer rival bets only in single-player mode, only once red has staked
				// something, and only once a round, so a retried close adds no stakes.
				if (!Init.twoPlayers && GestorMoney.totalApuestaRed()>0 && GestorMoney.totalApuestaBlue()==0){
					if(GestorMoney.totalBlue <= 15){
						float x = GameObject.Find ("Coin").transform.position.x;
						// With a low balance the rival stakes only while the coin's x lies in this
						// range; otherwise it stakes nothing.
						if (x>=-3.0f && x<=2.4){
							int r = Random.Range(0, 7);
							GestorMoney.moneyBlue[r]=5;
						}
					}else if(Random.Range(0,3)==0){
						
						int r = Random.Range(0, 7);
						GestorMoney.moneyBlue[r]=5;
						// The second pick may land on the same slot, giving 15 there; otherwise
						// two slots hold 5 and 10.
						r = Random.Range(0, 7);
						GestorMoney.moneyBlue[r]+=10;
						
					}else{
						int r = Random.Range(0, 7);
						// Random.Range(0,3) yields 0 to 2, so the stake is 5, 10 or 15.
						int val = (Random.Range(0,3)+1)*5;
						GestorMoney.moneyBlue[r]=val;
					}
				}
				
				
				
				// If either side's stakes exceed its balance, betting stays open and nothing below
				// runs.
				if(GestorMoney.totalApuestaRed() <= GestorMoney.totalRed && GestorMoney.totalApuestaBlue() <= GestorMoney.totalBlue){
					GestorTablero.apostando = false;
					GameObject.Find("UIRoot/Camera/Anchor/Panel/Apuesta").SetActiveRecursively(false);
					GameObject.Find("GestorTablero").GetComponent<GestorTablero>().activaMoneda();
					
					GameObject[] marcos = GameObject.FindGameObjectsWithTag("marco");
				
					foreach (GameObject marco in marcos){
						marco.GetComponent<UISlicedSprite>().enabled=false;
					}
				
				
					GameObject[] botones = GameObject.FindGameObjectsWithTag("boton");
				
					foreach (GameObject boton in botones){
						int cc = boton.GetComponent<boton>().cual;
						// Labels of empty slots are hidden so only placed stakes stay visible.
						if(cc<7 && GestorMoney.moneyRed[cc]==0){
							UILabel[] label= boton.GetComponentsInChildren<UILabel>();
							label[0].enabled=false;
						}
					
						if(cc>=7 && cc<14 && GestorMoney.moneyBlue[cc-7]==0){
							UILabel[] label = boton.GetComponentsInChildren<UILabel>();
							label[0].enabled=false;
						}
					}
				}
			}
		}
	}
	
	void Update (){
		if(cual<7){
			labels= GetComponentsInChildren<UILabel>();
			labels[0].text=GestorMoney.moneyRed[cual].ToString()+"$";
		}
		
		if(cual>=7 && cual<14){
			labels= GetComponentsInChildren<UILabel>();
			labels[0].text=GestorMoney.moneyBlue[cual-7].ToString()+"$";
		}
	}
	
	void incRedMoney(int cual){
		
		int val=0;
		// Each click steps the stake 0→5→10→15→0, and nextRed gives 0 when the balance can't cover
		// the next step: with a balance of 8, a stake of 5 drops back to 0.
		switch (GestorMoney.moneyRed[cual]){
		case 0:
			val=nextRed(5);
			GestorMoney.moneyRed[cual] = val;
			break;
		case 5:
			val=nextRed(10);
			GestorMoney.moneyRed[cual] = val;
			break;
		case 10:
			val=nextRed(15);
			GestorMoney.moneyRed[cual] = val;
			break;
		case 15:
			GestorMoney.moneyRed[cual] = 0;
			GestorMoney.totalRed-=val;
			break;
			
		}
		
	}
	
	public int nextRed(int cant){
		if(GestorMoney.totalRed >= cant)
			return cant;
		else
			return 0;
	}
	
	public int nextBlue(int cant){
		if(GestorMoney.totalBlue >= cant)
			return cant;
		else
			return 0;
	}
	
	void incBlueMoney(int cual){
		switch (GestorMoney.moneyBlue[cual]){
		
		case 0:
			GestorMoney.moneyBlue[cual]=nextBlue(5);
			break;
		case 5:
			GestorMoney.moneyBlue[cual]=nextBlue(10);
			break;
		case 10:
			GestorMoney.moneyBlue[cual]=nextBlue(15);
			break;
		case 15:
			GestorMoney.moneyBlue[cual] = 0;
			break;
		}
	}
}
