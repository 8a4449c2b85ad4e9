/*
 * Drives one ball through selection, glow, doubling and removal, with most effects applied to
 * touching neighbours in OnCollisionStay. A ball matching SelectBalls.SelectedBall spreads
 * selection to touching visible balls of the same name and adds them to the player's list. Once
 * isToBeDestroy is set, DestroyObj sets selfDes after a short wait. The next contact step then
 * scores, damages touching obstacles and walls, and deactivates the ball; a doubled ball instead
 * clears and collects whatever it touches. Balls are switched off rather than destroyed, and
 * OnDisable clears every flag so a re-enabled ball starts with no pending state.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {

	public bool selected,isToBeDestroy;
	public GameObject ps;


	public bool glow;
	public bool duble;
	public GameObject lightB;
	public bool activeScore;
	public int bscore;

	SelectBalls playerSelectBals;
	public int GameObjectInstanceID;

	/// <summary>
	/// dubint marks a ball that has taken a duble request; with it set, isToBeDestroy turns into
	/// destroyArround instead of the delayed removal.
	/// </summary>
	bool destroyArround,once,dubint;

	public Material[] Colors;
	bool selfDes;
	public string bname;
	public GameObject[] cball;
	public bool restSelection;

    void Start()
    {
        playerSelectBals = GameObject.Find("Player").GetComponent<SelectBalls>();
        GameObjectInstanceID = gameObject.GetInstanceID();

        if (Globals.FreezRotation)
        {
            this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
        }
    }
    void OnEnable()
    { 
        if (lightB != null)
            lightB.SetActive(false);

        if (ps != null)
        {
			ps.SetActive (false);
		}

        if (Globals.FreezRotation)
        {
            this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
        }
    }

	void OnDisable(){
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
   		isToBeDestroy = false;
		selfDes = false;
		destroyArround = false;
		duble = false;
		dubint = false;
		glow = false;
		selected = false;
		restSelection = false;
		activeScore = false;

        if (ps != null)
            ps.SetActive(false); 
	}

	void Update () {

        // Balls that fall below y = -24 are switched off, which also runs the reset in OnDisable.
        if (transform.position.y < -24)
        {
            this.gameObject.SetActive(false);
        }

            // Material priority is glow (index 2), then selected (1), else normal (0).
            if (glow) {
			ChangeMaterial (2);
		} else if(selected){
			ChangeMaterial(1);
			if (Globals.HQ) {
				ps.SetActive (true);
			}
		}else{
			ChangeMaterial(0);
			if(ps!=null){
				if(ps.activeInHierarchy){
					ps.SetActive(false);
				}
			}
		}

		if (dubint && isToBeDestroy) {
			destroyArround = true;
		} else {
			// The coroutine is started on each Update while the flag is set and the object is
			// active.
			if (isToBeDestroy) {
				if(gameObject.activeInHierarchy)
					StartCoroutine ("DestroyObj");
			}
		}

		// duble is a one-shot request: it is cleared here and turned into dubint plus the lightB
		// effect.
		if (duble) {
			duble = false;
			lightB.SetActive (true);
			dubint = true;
			if (Globals.HQ) {
                if (ps != null)
				    ps.SetActive (true);
			}
		}
		
	}

	void ChangeMaterial(int mat){
		// The ball named Bin keeps its own material.
		if (this.name != "Bin") {
			GetComponent<MeshRenderer>().material = Colors [mat];
			if (Globals.HQ) {
				if (mat == 1 || dubint) {
					ps.SetActive (true);
				} else if (mat == 0) {
					ps.SetActive (false);
				}
			}
		}
	}

	IEnumerator DestroyObj(){
		// The Bin removes every ball whose name it stored in bname, which the selection sweep
		// writes when a selected ball touches it. It marks the active matches, waits 0.1 s in HQ
		// mode, then marks the same set again without the active check.
		if (this.name == "Bin") {
			cball = GameObject.FindGameObjectsWithTag("Ball");
			foreach(GameObject selBall in cball){
				if(selBall.activeInHierarchy){
					if (selBall.name == bname) {
						selBall.GetComponent<Ball>().isToBeDestroy = true;
					}
				}
			}
			if(Globals.ActiveSoundFX){
				this.GetComponent<AudioSource>().volume = Globals.SoundFx*0.75f; 
			}

			if (Globals.HQ) {
				yield return new WaitForSeconds (0.1f);
			}

			foreach(GameObject selBall in cball){
				if(selBall.name == bname){
					selBall.GetComponent<Ball>().isToBeDestroy = true;
				}
			}
			selfDes = true;
		} else {
			if (Globals.HQ) {
				yield return new WaitForSeconds (0.1f);
			}
			selfDes = true;
		}
	}

	void OnCollisionStay(Collision collisionInfo){

		// Order matters: an exploding doubled ball skips scoring, a self-destructing one does not
		// spread, and the isToBeDestroy branch runs only before selfDes is set.
		if(destroyArround){
			foreach(ContactPoint contact in collisionInfo.contacts){
				if(contact.otherCollider.tag == "Ball"){
					contact.otherCollider.GetComponent<Ball>().selected = true;
					contact.otherCollider.GetComponent<Ball>().isToBeDestroy = true;
				}else if(contact.otherCollider.tag == "Collectible"){
					contact.otherCollider.GetComponent<Bar>().collect = true;
				}else if(contact.otherCollider.tag == "Obstacle"){
					contact.otherCollider.GetComponent<Obst>().hits--;
				}
			}
			Globals.xp+=2;
			this.gameObject.SetActive(false);
		}else if(selfDes){ // to teliko pou diagrafete

			// Without activeScore the ball gives only the flat xp below.
			if(activeScore){
				Globals.Gamescore +=  bscore;
				Globals.xp +=  bscore;
				Globals.hallOFWealth += bscore;
			}
			foreach(ContactPoint contact in collisionInfo.contacts){
				if(contact.otherCollider.tag == "Obstacle"){
					contact.otherCollider.GetComponent<Obst>().hits--;
				}else if(contact.otherCollider.tag == "Wall"){
                    if (contact.otherCollider.gameObject.GetComponent<DisablingWalls>() != null)
                        contact.otherCollider.gameObject.GetComponent<DisablingWalls>().minusOneCrack();
				}
			}
            if (Globals.G2Bool)
            {
                Globals.G2Int++;
            }
            Globals.xp++;
			this.gameObject.SetActive(false);
		}else if(isToBeDestroy){
			// Before selfDes is set, removal spreads to touching balls of the same name and marks
			// them to score.
			foreach(ContactPoint contact in collisionInfo.contacts){
				if(contact.otherCollider.name == this.name){
					contact.otherCollider.GetComponent<Ball>().activeScore = true;
					contact.otherCollider.GetComponent<Ball>().isToBeDestroy = true;
				}
			}
		}

		if (selected) {
			// Only the ball matching SelectBalls.SelectedBall extends the selection. The Bin joins
			// the player's list at most once, which is checked by a scan over names.
			if(this.gameObject.name == SelectBalls.SelectedBall){
				foreach (ContactPoint contact in collisionInfo.contacts) {
					if (contact.otherCollider.tag == "Ball") {
						if (contact.otherCollider.name == this.name || contact.otherCollider.name == "Bin") {
							if (contact.otherCollider.GetComponent<MeshRenderer>().isVisible && !contact.otherCollider.GetComponent<Ball>().selected) {
								if (contact.otherCollider.name != "Bin") {
									playerSelectBals.selectedBalls.Add (contact.otherCollider.gameObject);
									contact.otherCollider.GetComponent<Ball>().selected = true;
								} else if (contact.otherCollider.name == "Bin") {
									contact.otherCollider.GetComponent<Ball>().bname = this.gameObject.name;
									contact.otherCollider.GetComponent<Ball>().selected = true;
									bool isIn = false;
									for (int i = 0; i < playerSelectBals.selectedBalls.Count; i++) {
										if (playerSelectBals.selectedBalls[i].name == "Bin") {
											isIn = true;
											break;
										}
									}
									if (isIn == false) {
										playerSelectBals.selectedBalls.Add (contact.otherCollider.gameObject);
									}
								}
							}
						}
					}	
				}
			}else{
				// A selected ball of another name drops its own selection and clears touching
				// selected neighbours of its name, setting restSelection on them.
				selected = false;
				foreach (ContactPoint contact in collisionInfo.contacts) {
					if (contact.otherCollider.tag == "Ball") {
						if (contact.otherCollider.name == this.name || contact.otherCollider.name == "Bin") {
							if(contact.otherCollider.GetComponent<MeshRenderer>().isVisible){
								if(contact.otherCollider.GetComponent<Ball>().selected){
									contact.otherCollider.GetComponent<Ball>().selected = false;
									contact.otherCollider.GetComponent<Ball>().restSelection = true;
								}
							}
						}
					}

				}
			}
		}
	}
}
