/*
 * Runs melee combat between the player object this script sits on and up to twenty enemy objects,
 * using distances read from distanceMeter.distance1 to distance20. Each frame Update first copies
 * the distance of the enemy picked by DetectEnemyNum.enemyTag into distance. It then walks all
 * twenty slots to switch each enemy between roaming, approaching and standing to fight, and
 * finally drives the fight with the current target. The punch and kick buttons start enemyReact,
 * which raises enemyLifeCount; Update turns the count into changed materials and, at three, into
 * enemyDeath, which destroys the enemy and may finish the level. Enemy attacks run as enemyAction
 * and then playerReact, with the static flags enemyCanAct and canPunch handing turns between the
 * two sides, so these coroutines are started and stopped by name.
 */
using UnityEngine;
using System.Collections;



public class enemyDetector : MonoBehaviour {


	/// <summary>
	/// Slot i holds the enemy whose distance is distanceMeter.distance(i+1) and whose enemyTag is
	/// i+1. Update reads slots 0 to 19 every frame, so the array needs at least twenty entries; an
	/// empty or destroyed slot tests false and is skipped.
	/// </summary>
	public GameObject[] Enemies = new GameObject[]{}; 

	public TextMesh eneCounter;
	/// <summary>
	/// The body that plays the punch, kick and react animations, and the point that approaching
	/// enemies move toward.
	/// </summary>
	public GameObject player;
	public GameObject enemy;
	public GameObject emptyObj;
	public GameObject particleCube;
	/// <summary>
	/// Turn flag for enemy attacks: while it is false and the target is under 1.5 units away,
	/// Update starts enemyAction; while it is true, Update stops enemyAction. Punch and kick set it
	/// true, and playerReact and enemyReact set it back to false when they finish.
	/// </summary>
	public static bool enemyCanAct;


	public static bool isPoliceActivated;
	public static bool isPoliceDead;
	public static bool aniController;
	/// <summary>
	/// disCheckN is set once enemy N comes within 5 units and cleared once it is beyond 6. The
	/// hand-back to EnemyMovement therefore happens once per exit, not every frame, and between 5
	/// and 6 units nothing changes, so an enemy near the edge does not flicker between states.
	/// </summary>
	public static bool disCheck1;
	public static bool disCheck2;
	public static bool disCheck3;
	public static bool disCheck4;
	public static bool disCheck5;
	public static bool disCheck6;
	public static bool disCheck7;
	public static bool disCheck8;
	public static bool disCheck9;
	public static bool disCheck10;
	public static bool disCheck11;
	public static bool disCheck12;
	public static bool disCheck13;
	public static bool disCheck14;
	public static bool disCheck15;
	public static bool disCheck16;
	public static bool disCheck17;
	public static bool disCheck18;
	public static bool disCheck19;
	public static bool disCheck20;
	public GameObject chunks;
	public GameObject effect;
	/// <summary>
	/// Cleared by btn_Punch or btn_Kick when a hit starts; while it is false, further presses play
	/// only the animation and add no hit.
	/// </summary>
	public static bool canPunch = true;
	public static bool canPunch2 = true;
	
	/// <summary>
	/// CheckN records that the player has already turned to face enemy N during the current close
	/// stretch. transform.LookAt therefore snaps only on the first frame under 1.5 units, and the
	/// flag clears when that enemy is 1.5 to 5 units away.
	/// </summary>
	public static bool Check1;
	public static bool Check2;
	public static bool Check3;
	public static bool Check4;
	public static bool Check5;
	public static bool Check6;
	public static bool Check7;
	public static bool Check8;
	public static bool Check9;
	public static bool Check10;
	public static bool Check11;
	public static bool Check12;
	public static bool Check13;
	public static bool Check14;
	public static bool Check15;
	public static bool Check16;
	public static bool Check17;
	public static bool Check18;
	public static bool Check19;
	public static bool Check20;
	
	/// <summary>
	/// Distance from the player to the enemy picked by DetectEnemyNum.enemyTag, copied at the top
	/// of each Update; the punch range checks and the fight cancellation all read this one value.
	/// </summary>
	public static float distance;
	/// <summary>
	/// Hits landed on the current target, raised by enemyReact and read by Update: 1 and 2 change a
	/// part's material, and 3 starts enemyDeath and drops the count back to 0.
	/// </summary>
	public static int enemyLifeCount;
	/// <summary>
	/// Cached in Start. Every sound here goes through PlayOneShot on this source, so a punch, a
	/// reaction and a death sound can overlap instead of cutting each other off.
	/// </summary>
	private AudioSource audio;
	/// <summary>
	/// Given to one child part of the target each time a hit counts, so the player can see how many
	/// hits have landed.
	/// </summary>
	public Material newMaterial;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;


	/// <summary>
	/// Static fields keep their values across scene loads, so each static field is put back to its
	/// starting value here. distance starts at 20, outside both the 5-unit approach range and the
	/// 1.5-unit fight range.
	/// </summary>
	void Start () {
		audio = GetComponent<AudioSource>();
		isPoliceDead = false;
		isPoliceActivated = false;
		canPunch = true;
		canPunch2 = false;
		enemyCanAct = false;
		enemyLifeCount = 0;

		aniController = false;
		
		disCheck1 = false;
		disCheck2 = false;
		disCheck3 = false;
		disCheck4 = false;
		disCheck5 = false;
		disCheck6 = false;
		disCheck7 = false;
		disCheck8 = false;
		disCheck9 = false;
		disCheck10 = false;
		disCheck11 = false;
		disCheck12 = false;
		disCheck13 = false;
		disCheck14 = false;
		disCheck15 = false;
		disCheck16 = false;
		disCheck17 = false;
		disCheck18 = false;
		disCheck19 = false;
		disCheck20 = false;
		
		
		Check1 = false;
		Check2 = false;
		Check3 = false;
		Check4 = false;
		Check5 = false;
		Check6 = false;
		Check7 = false;
		Check8 = false;
		Check9 = false;
		Check10 = false;
		Check11 = false;
		Check12 = false;
		Check13 = false;
		Check14 = false;
		Check15 = false;
		Check16 = false;
		Check17 = false;
		Check18 = false;
		Check19 = false;
		Check20 = false;

		distance = 20f;

	}


	void Update(){

		// enemyTag is 1-based: tag N selects distanceMeter.distanceN. A tag outside 1 to 20
		// matches no branch, so distance keeps last frame's value.
		if (DetectEnemyNum.enemyTag == 1) {

			distance = distanceMeter.distance1;
			
		}
		if (DetectEnemyNum.enemyTag == 2) {
			
			distance = distanceMeter.distance2;
			
		}
		
		if (DetectEnemyNum.enemyTag == 3) {
			
			distance = distanceMeter.distance3;
			
		}
		if (DetectEnemyNum.enemyTag == 4) {
			
			distance = distanceMeter.distance4;
			
		}
		if (DetectEnemyNum.enemyTag == 5) {
			
			distance = distanceMeter.distance5;
			
		}	
		if (DetectEnemyNum.enemyTag == 6) {
			
			distance = distanceMeter.distance6;
			
		}
	
		if (DetectEnemyNum.enemyTag == 7) {
			
			distance = distanceMeter.distance7;
			
		}
		if (DetectEnemyNum.enemyTag == 8) {
			
			distance = distanceMeter.distance8;
			
		}
		if (DetectEnemyNum.enemyTag == 9) {
			
			distance = distanceMeter.distance9;
			
		}
		if (DetectEnemyNum.enemyTag == 10) {
			
			distance = distanceMeter.distance10;
			
		}
		
		
		if (DetectEnemyNum.enemyTag == 11) {
			
			distance = distanceMeter.distance11;
			
		}
		if (DetectEnemyNum.enemyTag == 12) {
			
			distance = distanceMeter.distance12;
			
		}
		if (DetectEnemyNum.enemyTag == 13) {
			
			distance = distanceMeter.distance13;
			
		}
		if (DetectEnemyNum.enemyTag == 14) {
			
			distance = distanceMeter.distance14;
			
		}
		if (DetectEnemyNum.enemyTag == 15) {
			
			distance = distanceMeter.distance15;
			
		}	
		if (DetectEnemyNum.enemyTag == 16) {
			
			distance = distanceMeter.distance16;
			
		}

		if (DetectEnemyNum.enemyTag == 17) {
			
			distance = distanceMeter.distance17;
			
		}
		if (DetectEnemyNum.enemyTag == 18) {
			
			distance = distanceMeter.distance18;
			
		}
		if (DetectEnemyNum.enemyTag == 19) {
			
			distance = distanceMeter.distance19;
			
		}
		if (DetectEnemyNum.enemyTag == 20) {
			
			distance = distanceMeter.distance20;
			
		}
		
		// The twenty blocks below run the same state machine, one per slot. Within 5 units the
		// enemy's own EnemyMovement is switched off and LookAtTarget on. From 1.5 to 5 units it
		// walks toward the player, and under 1.5 it stops while the player turns to it. Beyond 6
		// it returns to EnemyMovement. For example, an enemy at 3 units closes 0.05 units per
		// frame and needs 30 frames to reach 1.5, half a second at 60 frames per second.
		if (Enemies[0]) {
			if (distanceMeter.distance1 <= 5f) {
				
				disCheck1 = true;
				Enemies [0].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [0].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance1 < 1.5f) {
					
					
					// Later blocks in this same pass overwrite this target. With several enemies
					// under 1.5 units, the highest-index one is left in LookAtTarget2.target at
					// the end of the frame.
					transform.GetComponent<LookAtTarget2> ().target = Enemies[0].transform;
					// Snaps the player to face this enemy only on the first close frame; after
					// that Check1 stays true until the enemy is back at 1.5 units or more.
					if (!Check1) {
						Check1 = true;
						transform.LookAt (Enemies[0].transform.position);
					}
					
					// The enemy stands still while in fighting range; the fight clips come from
					// enemyAction, enemyReact and enemyDeath.
					Enemies[0].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check1 = false;
					// Any slot that is 1.5 to 5 units away switches the player's LookAtTarget2 off
					// in this pass, whichever slot set its target.
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[0].GetComponent<Animation> ().CrossFade ("walk");
					// Moves 0.05 units per frame along the straight line to the player;
					// MoveTowards never passes the target point.
					Enemies[0].transform.position = Vector3.MoveTowards (Enemies[0].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance1 > 6f && disCheck1) {
				
				// This branch is reached once after the enemy has been within 5 units and is now
				// beyond 6, because disCheck1 is cleared here and is only set again inside 5
				// units.
				disCheck1 = false;
				print ("out of the range.....!");
				Enemies [0].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [0].GetComponent<EnemyMovement> ().enabled = true;
				// Slot 0 resumes with the run clip; the other nineteen slots resume with walk.
				Enemies [0].GetComponent<Animation> ().CrossFade ("run");
				
				
			}
			
			}
		// Slot 1 with distance2, disCheck2 and Check2. Each block from here to slot 19 repeats
		// slot 0's logic with only the index, distance field and flags changed.
		if (Enemies[1]) {
			if (distanceMeter.distance2 <= 5f) {
				
				disCheck2 = true;
				Enemies [1].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [1].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance2 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[1].transform;
					if (!Check2) {
						Check2 = true;
						transform.LookAt (Enemies[1].transform.position);
					}
					
					Enemies[1].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check2 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[1].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[1].transform.position = Vector3.MoveTowards (Enemies[1].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance2 > 6f && disCheck2) {
				
				disCheck2 = false;
				print ("out of the range.....!");
				Enemies [1].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [1].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [1].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}

			
			}
		
		if (Enemies[2]) {
			if (distanceMeter.distance3 <= 5f) {
				
				disCheck3 = true;
				Enemies [2].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [2].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance3 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[2].transform;
					if (!Check3) {
						Check3 = true;
						transform.LookAt (Enemies[2].transform.position);
					}
					
					Enemies[2].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check3 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[2].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[2].transform.position = Vector3.MoveTowards (Enemies[2].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance3 > 6f && disCheck3) {
				
				disCheck3 = false;
				print ("out of the range.....!");
				Enemies [2].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [2].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [2].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
		
		
			}
		if (Enemies[3]) {
			if (distanceMeter.distance4 <= 5f) {
				
				disCheck4 = true;
				Enemies [3].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [3].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance4 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[3].transform;
					if (!Check4) {
						Check4 = true;
						transform.LookAt (Enemies[3].transform.position);
					}
					
					Enemies[3].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check4 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[3].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[3].transform.position = Vector3.MoveTowards (Enemies[3].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance4 > 6f && disCheck4) {
				
				disCheck4 = false;
				print ("out of the range.....!");
				Enemies [3].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [3].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [3].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
		
			
			}
		
			
			if (Enemies[4]) {
				if (distanceMeter.distance5 <= 5f) {
					
					disCheck5 = true;
					Enemies [4].GetComponent<LookAtTarget> ().enabled = true;
					Enemies [4].GetComponent<EnemyMovement> ().enabled = false;
					if (distanceMeter.distance5 < 1.5f) {
						
						transform.GetComponent<LookAtTarget2> ().target = Enemies[4].transform;
						if (!Check5) {
							Check5 = true;
							transform.LookAt (Enemies[4].transform.position);
						}
						
						Enemies[4].GetComponent<Animation> ().Stop ("walk");
						
					} else {
						
						Check5 = false;
						transform.GetComponent<LookAtTarget2> ().enabled = false;
						Enemies[4].GetComponent<Animation> ().CrossFade ("walk");
						Enemies[4].transform.position = Vector3.MoveTowards (Enemies[4].transform.position, player.transform.position, 0.05f);
					}
					
				} else if (distanceMeter.distance5 > 6f && disCheck5) {
					
					disCheck5 = false;
					print ("out of the range.....!");
					Enemies [4].GetComponent<LookAtTarget> ().enabled = false;
					Enemies [4].GetComponent<EnemyMovement> ().enabled = true;
					Enemies [4].GetComponent<Animation> ().CrossFade ("walk");
					
					
					}}
		
		if (Enemies[5]) {
			if (distanceMeter.distance6 <= 5f) {
				
				disCheck6 = true;
				Enemies [5].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [5].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance6 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[5].transform;
					if (!Check6) {
						Check6 = true;
						transform.LookAt (Enemies[5].transform.position);
					}
					
					Enemies[5].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check6 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[5].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[5].transform.position = Vector3.MoveTowards (Enemies[5].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance6 > 6f && disCheck6) {
				
				disCheck6 = false;
				print ("out of the range.....!");
				Enemies [5].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [5].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [5].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
			
		
			}
		
		if (Enemies[6]) {
			if (distanceMeter.distance7 <= 5f) {
				
				disCheck7 = true;
				Enemies [6].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [6].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance7 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[6].transform;
					if (!Check7) {
						Check7 = true;
						transform.LookAt (Enemies[6].transform.position);
					}
					
					Enemies[6].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check7 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[6].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[6].transform.position = Vector3.MoveTowards (Enemies[6].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance7 > 6f && disCheck7) {
				
				disCheck7 = false;
				print ("out of the range.....!");
				Enemies [6].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [6].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [6].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				
			
			}
		
			
		if (Enemies[7]) {
			if (distanceMeter.distance8 <= 5f) {
				
				disCheck8 = true;
				Enemies [7].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [7].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance8 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[7].transform;
					if (!Check8) {
						Check8 = true;
						transform.LookAt (Enemies[7].transform.position);
					}
					
					Enemies[7].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check8 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[7].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[7].transform.position = Vector3.MoveTowards (Enemies[7].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance8 > 6f && disCheck8) {
				
				disCheck8 = false;
				print ("out of the range.....!");
				Enemies [7].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [7].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [7].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
			
		
		}
		
			if (Enemies[8]) {
				if (distanceMeter.distance9 <= 5f) {
					
					disCheck9 = true;
					Enemies [8].GetComponent<LookAtTarget> ().enabled = true;
					Enemies [8].GetComponent<EnemyMovement> ().enabled = false;
					if (distanceMeter.distance9 < 1.5f) {
						
						transform.GetComponent<LookAtTarget2> ().target = Enemies[8].transform;
						if (!Check9) {
							Check9 = true;
							transform.LookAt (Enemies[8].transform.position);
						}
						
						Enemies[8].GetComponent<Animation> ().Stop ("walk");
						
					} else {
						
						Check9 = false;
						transform.GetComponent<LookAtTarget2> ().enabled = false;
						Enemies[8].GetComponent<Animation> ().CrossFade ("walk");
						Enemies[8].transform.position = Vector3.MoveTowards (Enemies[8].transform.position, player.transform.position, 0.05f);
					}
					
				} else if (distanceMeter.distance9 > 6f && disCheck9) {
					
					disCheck9 = false;
					print ("out of the range.....!");
					Enemies [8].GetComponent<LookAtTarget> ().enabled = false;
					Enemies [8].GetComponent<EnemyMovement> ().enabled = true;
					Enemies [8].GetComponent<Animation> ().CrossFade ("walk");
					
					
					}
				
			
				}
				
		if (Enemies[9]) {
			if (distanceMeter.distance10 <= 5f) {
				
				disCheck10 = true;
				Enemies [9].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [9].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance10 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[9].transform;
					if (!Check10) {
						Check10 = true;
						transform.LookAt (Enemies[9].transform.position);
					}
					
					Enemies[9].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check10 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[9].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[9].transform.position = Vector3.MoveTowards (Enemies[9].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance10 > 6f && disCheck10) {
				
				disCheck10 = false;
				print ("out of the range.....!");
				Enemies [9].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [9].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [9].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
			
		
				}
				
		if (Enemies[10]) {
			if (distanceMeter.distance11 <= 5f) {
				
				disCheck11 = true;
				Enemies [10].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [10].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance11 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[10].transform;
					if (!Check11) {
						Check11 = true;
						transform.LookAt (Enemies[10].transform.position);
					}
					
					Enemies[10].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check11 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[10].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[10].transform.position = Vector3.MoveTowards (Enemies[10].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance11 > 6f && disCheck11) {
				
				disCheck11 = false;
				print ("out of the range.....!");
				Enemies [10].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [10].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [10].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				
		
		
			}
				
		if (Enemies[11]) {
			if (distanceMeter.distance12 <= 5f) {
				
				disCheck12 = true;
				Enemies [11].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [11].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance12 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[11].transform;
					if (!Check12) {
						Check12 = true;
						transform.LookAt (Enemies[11].transform.position);
					}
					
					Enemies[11].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check12 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[11].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[11].transform.position = Vector3.MoveTowards (Enemies[11].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance12 > 6f && disCheck12) {
				
				disCheck12 = false;
				print ("out of the range.....!");
				Enemies [11].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [11].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [11].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				

			}
		
		if (Enemies[12]) {
			if (distanceMeter.distance13 <= 5f) {
				
				disCheck13 = true;
				Enemies [12].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [12].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance13 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[12].transform;
					if (!Check13) {
						Check13 = true;
						transform.LookAt (Enemies[12].transform.position);
					}
					
					Enemies[12].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check13 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[12].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[12].transform.position = Vector3.MoveTowards (Enemies[12].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance13 > 6f && disCheck13) {
				
				disCheck13 = false;
				print ("out of the range.....!");
				Enemies [12].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [12].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [12].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				
			
			
			}
		
		if (Enemies[13]) {
			if (distanceMeter.distance14 <= 5f) {
				
				disCheck14 = true;
				Enemies [13].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [13].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance14 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[13].transform;
					if (!Check14) {
						Check14 = true;
						transform.LookAt (Enemies[13].transform.position);
					}
					
					Enemies[13].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check14 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[13].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[13].transform.position = Vector3.MoveTowards (Enemies[13].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance14 > 6f && disCheck14) {
				
				disCheck14 = false;
				print ("out of the range.....!");
				Enemies [13].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [13].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [13].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				
		
		
			}
				
		if (Enemies[14]) {
			if (distanceMeter.distance15 <= 5f) {
				
				disCheck15 = true;
				Enemies [14].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [14].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance15 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[14].transform;
					if (!Check15) {
						Check15 = true;
						transform.LookAt (Enemies[14].transform.position);
					}
					
					Enemies[14].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check15 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[14].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[14].transform.position = Vector3.MoveTowards (Enemies[14].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance15 > 6f && disCheck15) {
				
				disCheck15 = false;
				print ("out of the range.....!");
				Enemies [14].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [14].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [14].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				

			}
		
		
		if (Enemies[15]) {
			if (distanceMeter.distance16 <= 5f) {
				
				disCheck16 = true;
				Enemies [15].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [15].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance16 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[15].transform;
					if (!Check16) {
						Check16 = true;
						transform.LookAt (Enemies[15].transform.position);
					}
					
					Enemies[15].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check16 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[15].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[15].transform.position = Vector3.MoveTowards (Enemies[15].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance16 > 6f && disCheck16) {
				
				disCheck16 = false;
				print ("out of the range.....!");
				Enemies [15].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [15].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [15].GetComponent<Animation> ().CrossFade ("walk");
				
				}
		
				
		}
		if (Enemies[16]) {
			if (distanceMeter.distance17 <= 5f) {
				
				disCheck17 = true;
				Enemies [16].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [16].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance17 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[16].transform;
					if (!Check17) {
						Check17 = true;
						transform.LookAt (Enemies[16].transform.position);
					}
					
					Enemies[16].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check17 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[16].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[16].transform.position = Vector3.MoveTowards (Enemies[16].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance17 > 6f && disCheck17) {
				
				disCheck17 = false;
				print ("out of the range.....!");
				Enemies [16].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [16].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [16].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
			
		
		}
		
			if (Enemies[17]) {
				if (distanceMeter.distance18 <= 5f) {
					
					disCheck18 = true;
					Enemies [17].GetComponent<LookAtTarget> ().enabled = true;
					Enemies [17].GetComponent<EnemyMovement> ().enabled = false;
					if (distanceMeter.distance18 < 1.5f) {
						
						transform.GetComponent<LookAtTarget2> ().target = Enemies[17].transform;
						if (!Check18) {
							Check18 = true;
							transform.LookAt (Enemies[17].transform.position);
						}
						
						Enemies[17].GetComponent<Animation> ().Stop ("walk");
						
					} else {
						
						Check18 = false;
						transform.GetComponent<LookAtTarget2> ().enabled = false;
						Enemies[17].GetComponent<Animation> ().CrossFade ("walk");
						Enemies[17].transform.position = Vector3.MoveTowards (Enemies[17].transform.position, player.transform.position, 0.05f);
					}
					
				} else if (distanceMeter.distance18 > 6f && disCheck18) {
					
					disCheck18 = false;
					print ("out of the range.....!");
					Enemies [17].GetComponent<LookAtTarget> ().enabled = false;
					Enemies [17].GetComponent<EnemyMovement> ().enabled = true;
					Enemies [17].GetComponent<Animation> ().CrossFade ("walk");
					
					
					}
				
			
				}
				
		if (Enemies[18]) {
			if (distanceMeter.distance19 <= 5f) {
				
				disCheck19 = true;
				Enemies [18].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [18].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance19 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[18].transform;
					if (!Check19) {
						Check19 = true;
						transform.LookAt (Enemies[18].transform.position);
					}
					
					Enemies[18].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check19 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[18].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[18].transform.position = Vector3.MoveTowards (Enemies[18].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance19 > 6f && disCheck19) {
				
				disCheck19 = false;
				print ("out of the range.....!");
				Enemies [18].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [18].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [18].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}
				
			
			}
				
		if (Enemies[19]) {
			if (distanceMeter.distance20 <= 5f) {
				
				disCheck20 = true;
				Enemies [19].GetComponent<LookAtTarget> ().enabled = true;
				Enemies [19].GetComponent<EnemyMovement> ().enabled = false;
				if (distanceMeter.distance20 < 1.5f) {
					
					transform.GetComponent<LookAtTarget2> ().target = Enemies[19].transform;
					if (!Check20) {
						Check20 = true;
						transform.LookAt (Enemies[19].transform.position);
					}
					
					Enemies[19].GetComponent<Animation> ().Stop ("walk");
					
				} else {
					
					Check20 = false;
					transform.GetComponent<LookAtTarget2> ().enabled = false;
					Enemies[19].GetComponent<Animation> ().CrossFade ("walk");
					Enemies[19].transform.position = Vector3.MoveTowards (Enemies[19].transform.position, player.transform.position, 0.05f);
				}
				
			} else if (distanceMeter.distance20 > 6f && disCheck20) {
				
				disCheck20 = false;
				print ("out of the range.....!");
				Enemies [19].GetComponent<LookAtTarget> ().enabled = false;
				Enemies [19].GetComponent<EnemyMovement> ().enabled = true;
				Enemies [19].GetComponent<Animation> ().CrossFade ("walk");
				
				
				}

			
			}
		
		
		// Any distance of 1.5 or more to the current target cancels the fight: pending hits are
		// dropped, every coroutine on this object stops, the hit count restarts at zero, and the
		// player may punch again.
		if (distance >= 1.5f) {	
			bar2.playerHealth = false;
			enemyCanAct = false;
			enemyLifeCount = 0;
			StopAllCoroutines ();
			canPunch = true;
			DetectEnemyNum.anicontroller = true;
		}


		// enemyAction is started by its name so that StopCoroutine with the same string can stop
		// it. Once enemyCanAct is true, any running enemyAction is stopped, which is how a punch
		// or kick press breaks off the enemy's one-second windup.
		if (!enemyCanAct && distance < 1.5f) {
			
			StartCoroutine ("enemyAction");
			
		} else if (enemyCanAct) {
			StopCoroutine ("enemyAction");
		}
		
		// Nothing below runs once the target slot is empty or destroyed. enemyTag has to be
		// between 1 and 20 here, or the index falls outside the array.
		if (Enemies [DetectEnemyNum.enemyTag - 1]) {
			// The three checks are not chained with else, so the count can move several steps in
			// one frame. A target whose first child has no children goes from 1 to 2 to 3 on its
			// first hit and dies at once. With one grandchild it shows one changed part and dies
			// on the second hit. With two or more it takes three hits.
			if (enemyLifeCount == 1) {
				
				if (Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).childCount > 0) {
					
					// This assignment repeats on every frame while the count stays 1; it always
					// writes the same newMaterial to the same part.
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (0).GetComponent<MeshRenderer> ().material = newMaterial;
					
				} else {
					
					enemyLifeCount = 2;
					
				}
				
			}
			
			if (enemyLifeCount == 2) {
				
				if (Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).childCount > 1) {
					
					Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).transform.GetChild (1).GetComponent<MeshRenderer> ().material = newMaterial;
					
				} else {
					
					enemyLifeCount = 3;
					
				}
				
			}
			
			// Death. Setting enemyLifeCount to 0 keeps this branch from running again next frame.
			// Setting enemyCanAct true keeps Update from starting another enemyAction. The
			// target's first child is hidden, each combat coroutine is stopped by name, and
			// enemyDeath takes over.
			if (enemyLifeCount == 3) {
				
				PlayerDetector.distance = 5;
				
				enemyLifeCount = 0;
				
				StopCoroutine ("enemyReact");
				
				enemyCanAct = true;
				
				
				Enemies [DetectEnemyNum.enemyTag - 1].transform.GetChild (0).gameObject.SetActive (false);
				
				
				StopCoroutine ("enemyReact");
				
				StopCoroutine ("enemyAction");
				
				StopCoroutine ("playerReact");
				
				StartCoroutine ("enemyDeath");
				
			}
			
		}
		}
	
	/// <summary>
	/// Started by a punch or kick that lands. The hit counts 0.45 seconds after the press, then the
	/// enemy plays react for a second and idle for a second. canPunch stays false for the whole
	/// 2.45 seconds, so presses in between only animate.
	/// </summary>
	IEnumerator enemyReact () {
		
		yield return new WaitForSeconds (0.45f);
		
		audio.PlayOneShot (reactSound);
		// The enemy is looked up by the enemyTag current when this line runs, 0.45 seconds after
		// the press. If the target changed in between, the new target reacts and takes the hit.
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("react");
		
		enemyLifeCount++;
		
		yield return new WaitForSeconds (1f);
		
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("idle");
		
		yield return new WaitForSeconds (1f);
		
		// canPunch comes back here, or when the fight is cancelled or the enemy dies.
		enemyCanAct = false;
		canPunch = true;
		
	}
	
	
	/// <summary>
	/// One enemy attack: bar2.playerHealth is raised for the one-second windup, then the enemy
	/// punches. If enemyCanAct is still false 0.1 seconds later, because the player has not pressed
	/// punch or kick, playerReact plays the player's hit reaction. Setting enemyCanAct true at the
	/// end keeps Update from starting the next attack until playerReact clears it about 2.2 seconds
	/// later.
	/// </summary>
	IEnumerator enemyAction () {
		
		bar2.playerHealth = true;
		
		// bar2.playerHealth is true only during this wait; btn_Punch, btn_Kick, the cancellation
		// in Update and enemyDeath all set it false.
		yield return new WaitForSeconds (1f);
		bar2.playerHealth = false;
		audio.PlayOneShot (punchSound);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("punch");
		

		yield return new WaitForSeconds (0.1f);

		if (!enemyCanAct) {
			
			StartCoroutine ("playerReact");
			
		}

		enemyCanAct = true;
	}
	
	/// <summary>
	/// Runs after an enemy punch lands: react clip at 0.1 seconds, sound at 0.2, and at 2.2 seconds
	/// enemyCanAct goes false. That lets Update start the enemy's next attack if the player is
	/// still under 1.5 units away.
	/// </summary>
	IEnumerator playerReact () {
	
		yield return new WaitForSeconds (0.1f);
		player.GetComponent<Animation> ().CrossFade ("react");

		yield return new WaitForSeconds (0.1f);
		audio.PlayOneShot (reactSound);

		
		yield return new WaitForSeconds (2f);
		
		enemyCanAct = false;
		
	}


	/// <summary>
	/// Switches off the dying enemy's distanceMeter and BoxCollider before its 2.3-second death
	/// sequence, and counts the kill in TimeController.enemyCounter straight away rather than when
	/// the body is removed.
	/// </summary>
	IEnumerator enemyDeath () {
		
		
		
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<distanceMeter> ().enabled = false;
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<BoxCollider> ().enabled = false;
		TimeController.enemyCounter ++;
		
		
		yield return new WaitForSeconds (0.3f);

		audio.PlayOneShot (deathSound);
		
		Enemies [DetectEnemyNum.enemyTag - 1].GetComponent<Animation> ().CrossFade ("death");
		
		yield return new WaitForSeconds (2f);
		
		// The loop below skips this slot because Destroy only takes effect at the end of the
		// frame; until then this slot would still test true.
		Destroy (Enemies [DetectEnemyNum.enemyTag - 1].gameObject);
		// The level is complete when no other slot still holds an enemy.
		bool lastEnemy = true;
		for (int i = 0; i < Enemies.Length; i++) {
			if (i != DetectEnemyNum.enemyTag - 1 && Enemies [i]) {
				lastEnemy = false;
			}
		}
		if (lastEnemy) {
			StartCoroutine ("levelComplete");
		}
		bar2.playerHealth = false;
		// Targeting falls back to tag 1. The next Update copies distance1 into distance, so the
		// value 5 set below lasts only until then.
		DetectEnemyNum.enemyTag = 1;
		DetectEnemyNum.anicontroller = true;
		
		distance = 5f;
		// The third hit stopped enemyReact before it gave the punch back.
		canPunch = true;
	}

	IEnumerator delay () {


		yield return new WaitForSeconds (3);

	}
	
	/// <summary>
	/// Waits first because WaitForSeconds counts scaled time and would never finish once timeScale
	/// is 0. It then freezes the game and calls Dia_Success on the main camera's GameDialogs.
	/// </summary>
	IEnumerator levelComplete () {

		yield return new WaitForSeconds (1f);
		Time.timeScale = 0;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		
	}
	/// <summary>
	/// Always plays the punch animation; damage only happens within 1.5 units and while canPunch is
	/// set, which stays false until enemyReact ends or the fight is cancelled.
	/// </summary>
	public void btn_Punch () {
		
		bar2.playerHealth = false;
		if (TimeController.spiderIsFlying == false) {
			print ("Punch working....");
			
			aniController = true;
			
			// When DetectEnemyNum.isCar is set, the player turns to the target and carCounter goes
			// up on every press, whatever the distance or canPunch.
			if (DetectEnemyNum.isCar) {
				
				transform.LookAt (DetectEnemyNum.target.transform.position);
				DetectEnemyNum.carCounter ++;
				
			}
			player.GetComponent<Animation> ().CrossFade ("punch");
			
			
			// Set on every press, even out of range; on the next frame Update stops a pending
			// enemyAction, so any press cancels the enemy's windup.
			enemyCanAct = true;
			
			if (distance <= 1.5f && canPunch) {
				canPunch = false;
				audio.PlayOneShot (punchSound);
				
				transform.LookAt (DetectEnemyNum.target.transform.position);
				
				player.GetComponent<Animation> ().CrossFade ("punch");
				StartCoroutine ("enemyReact");
			}
			
			print ("Punch working....");
		
		}
	}
	
	/// <summary>
	/// Same flow as btn_Punch but with the kick clip. It shares canPunch and enemyReact, so punches
	/// and kicks count toward the same three hits.
	/// </summary>
	public void btn_Kick () {

		bar2.playerHealth = false;
		if (TimeController.spiderIsFlying == false) {
			aniController = true;
			
			if (DetectEnemyNum.isCar) {
				
				transform.LookAt (DetectEnemyNum.target.transform.position);
				DetectEnemyNum.carCounter ++;
				
			}
			player.GetComponent<Animation> ().CrossFade ("kick");
			
			
			enemyCanAct = true;
			
			if (distance <= 1.5f && canPunch) {
				canPunch = false;
				audio.PlayOneShot (punchSound);
				
				transform.LookAt (DetectEnemyNum.target.transform.position);
				
				player.GetComponent<Animation> ().CrossFade ("kick");
				StartCoroutine ("enemyReact");
				print("distance = " + PlayerDetector.distance);
			}
			
			print ("Punch working....");
		
		}
		
		
	}
	
	public void btnReleased () {



	}
}
