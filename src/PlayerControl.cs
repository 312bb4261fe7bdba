/*
 * Runs the player in an endless runner. It snaps the character between three lanes, counts
 * distance every 0.3 seconds, regenerates mana, fires three mana-priced skills and a timed
 * transformation, and ends the run when health reaches zero. Other scripts read its static fields,
 * such as score, mana, die and the Player instance. Skills are driven by the Spine skeleton: a
 * button starts an animation and sets _stt, then MyLoopListener, called when that animation
 * completes, spawns the projectiles and schedules BackToRun, which restores the run state. Health,
 * mana and form duration start from values the shop stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class PlayerControl: MonoBehaviour {
	static public int countEnemy;
	static public int countUFO;
	static public int countBossdie;
	static public int countSaiyan;

	private bool isShowBackToMenu = false;

	static public PlayerControl Player;
	public GameObject PanelOver;
	public GameObject PanelPlay;
	public GameObject PanelEff;
	/// <summary>
	/// Lane values increase upward, so Up adds one and Down subtracts one; Update maps each value
	/// to a fixed height.
	/// </summary>
	public enum _position{
		bot=1,mid=2,top=3
	}
	static public bool die;
	private float[] _posY=new float[]{-2.1f,0,2.1f};
	public AudioSource audiS;
	private Rigidbody2D _rig;
	public SkeletonAnimation _ske;
	public UILabel lb;
	public UILabel lbGold;
	public GameObject spawmenemy2;
	public enum status{
		skill1,skill2,skill3,run
	}
	/// <summary>
	/// The form's name is used as a prefix: "nor" or "saiyan" plus "skill1", "run" and so on gives
	/// the Spine animation and Resources prefab names, such as saiyanskill2.
	/// </summary>
	public enum saiyan{
		nor,saiyan
	}
	private Vector3 _posGoal;
	private bool _canmoveUp;
	private bool _canmoveDown;
	private bool _canMove;
	public GameObject SaiyanButton;
	static public float heart;
	static public float mana;
	static public float timesai;
	public GameObject EffSaiyan;
	public GameObject EffNor;
	public GameObject EffSkillKame;
	public GameObject skill1;
	static public float score;
	public _position _pos;
	public status _stt;
	public saiyan _sai;
	void Start () {
		// Publishes this instance for scripts that read the player's form, and resets the static
		// run counters, since statics keep their values across scene loads.
		Player=this;
		score=0;
		_pos=_position.mid;
		_stt=status.run;
		_sai=saiyan.nor;
		countBossdie=0;
		countEnemy=0;
		countSaiyan=0;
		countUFO=0;
		_canmoveDown=true;
		_canmoveUp=true;
		_canMove=true;
		_rig=GetComponent<Rigidbody2D>();
		_ske.state.Start += MyStartListener;
		_ske.state.End += MyEndListener;
		// Complete fires when an animation finishes, which is where the skill effects are spawned.
		_ske.state.Complete += MyLoopListener;
		// These stored maxima also serve as refill targets: mana regenerates up to the stored
		// value and pickups restore to it.
		heart=PlayerPrefs.GetFloat("hp");
		mana=PlayerPrefs.GetFloat("mana");
		timesai=PlayerPrefs.GetFloat ("saiyan");
		lbGold.text=PlayerPrefs.GetFloat("gold")+"";
		die=false;
		StartCoroutine (PushScore ());
	}
	/// <summary>
	/// Stops once die is set; at one point per 0.3 seconds, the 200 mark that enables the second
	/// spawner is reached after about a minute.
	/// </summary>
	IEnumerator PushScore(){
		while(!die){
			yield return new WaitForSeconds (0.3f);
			score+=1;
			lb.text=score+" m";
			if (score>200&&!spawmenemy2.activeInHierarchy){
				spawmenemy2.SetActive (true);
			}
		}
	}
	void Update() {
		// The flag keeps the scene load from being requested again on later frames while it is
		// pending.
		if (Input.GetKeyDown (KeyCode.Escape) && !isShowBackToMenu) {
			isShowBackToMenu = true;
			Application.LoadLevel ("Menu");
		}
		if (_sai == saiyan.nor) {
			EffNor.SetActive (true);
			EffSaiyan.SetActive (false);
			// In normal form mana regains 3 points per second until it reaches the stored maximum,
			// and can pass it by one frame's gain; the transformed form gets no regeneration.
			if (mana<PlayerPrefs.GetFloat("mana")) {
				mana+=Time.deltaTime*3;
			}
		} else {
			EffSaiyan.SetActive (true);
			EffNor.SetActive (false);
		}
		// Position is rewritten every frame from _pos, so a lane change is an instant jump. The
		// move flags block leaving the bottom or top lane: Up from mid sets top, and the next
		// frame disables further Up.
		if (_pos == _position.mid) {
			_canmoveUp=true;
			_canmoveDown=true;
			transform.localPosition=new Vector3(-3.64f,-0.3f,0);
		}
		if (_pos == _position.bot) {
			_canmoveDown=false;
			_canmoveUp=true;
			transform.localPosition=new Vector3(-3.64f,-2.1f,0);
		}
		if (_pos == _position.top) {
			_canmoveDown=true;
			_canmoveUp=false;
			transform.localPosition=new Vector3(-3.64f,1.5f,0);
		}
		// Setting die stops the score coroutine and the background scrolling before this object is
		// destroyed.
		if (heart <= 0) {
			die=true;
			if (!PanelOver.activeInHierarchy){
				PanelOver.SetActive(true);
			}
			if (PanelEff.activeInHierarchy) {
				PanelEff.SetActive(false);
			}
			if (PanelPlay.activeInHierarchy){
				PanelPlay.SetActive(false);
			}
			Destroy (gameObject);
		}
	}
	public void Skill1 (){
		// Only the normal form pays mana; in the transformed form the skill is free.
		if (_stt == status.run) {
			if (_sai == saiyan.nor) {
				if (mana>=8) {
					mana-=8;
				} else {
					return;
				}
			}
			// Cancels a pending return to running left by an earlier skill so it cannot cut this
			// animation short.
			CancelInvoke ("BackToRun");
			// The projectile itself is spawned by MyLoopListener when this animation completes.
			_ske.state.SetAnimation (0,_sai + "skill1",false);
			_stt=status.skill1;
			skill1.SetActive(true);
		}
	}
	public void Skill2 (){
		if (_stt == status.run) {
			if (_sai == saiyan.nor) {
				// Costs 35 mana; the volley starts only when the animation finishes.
				if(mana>=35){
					mana-=35;
				}else{
					return;
				}
			}
			CancelInvoke ("BackToRun");
			_ske.state.SetAnimation (0, _sai + "skill2", false);
			_stt=status.skill2;
		}
	}
	/// <summary>
	/// Started by name from MyLoopListener so that BackToRun can stop it with
	/// StopCoroutine("skill2"). While the state stays skill2 it fires a shot every 0.1 seconds,
	/// about ten during the one-second window.
	/// </summary>
	IEnumerator skill2(){
		while (_stt == status.skill2) {
			skill1.SetActive(false);
			skill1.SetActive(true);
			// Each shot gets a vertical offset t and a matching vertical velocity of 10 t.
			float t=Random.Range(-0.4f,0.4f);
			GameObject skill= (GameObject)Instantiate(Resources.Load(_sai+"skill1"),skill1.transform.position + Vector3.up * t,Quaternion.identity);
			skill.transform.parent=transform.parent;
			skill.transform.localScale=new Vector3(0.7f,0.7f,1);
			skill.GetComponent<Rigidbody2D>().velocity=new Vector2(20,t*10);
			// The z angle is the sign of t times the acos of the velocity direction in radians,
			// scaled by 20. For t = 0.4 the velocity is (20, 4), acos(20 / 20.4) is about 0.197,
			// giving about 3.9 degrees.
			skill.transform.eulerAngles=new Vector3(0,0,(t*10)/Mathf.Abs(t*10)*Mathf.Acos(20/Mathf.Sqrt(400+t*t*100)))*20;
			
			skill.name=_sai+"skill1";
			yield return new WaitForSeconds(0.1f);
		}
	}
	public void Skillkame(){
		if (_stt == status.run) {
			if(_sai==saiyan.nor){
				if(mana>=60){
					mana-=60;
				}else{
					return;
				}
			}
			CancelInvoke ("BackToRun");
			_stt=status.skill3;
			EffSkillKame.SetActive(true);
			EffSkillKame.GetComponent <Animator>().Play("kame");
			_ske.state.SetAnimation(0,_sai+"skill3",false);
			// The skeleton plays for 0.2 seconds, freezes, then at 0.5 seconds resumes at four
			// times normal speed through _skillKame.
			Invoke("stopani",0.2f);
			Invoke("_skillKame",0.5f);
		}
	}
	void stopani(){
		_ske.timeScale=0;
	}
	void _skillKame(){
		_ske.timeScale=4;
	}
	public void SayianBH(){
		// The transform needs run state, normal form, 90 mana and a fully drained cooldown sprite,
		// which SaiyanButtonControl empties over 30 seconds.
		if (_stt == status.run&&_sai==saiyan.nor&&mana>=90&&SaiyanButton.GetComponent <UISprite>().fillAmount<=0) {
			mana-=90;
			countSaiyan+=1;
			// Clears a pending revert so the new duration, timesai seconds from the stored saiyan
			// value, counts from now.
			CancelInvoke("backToNor");
			Instantiate(Resources.Load("effS"),transform.position,Quaternion.identity);
			_sai=saiyan.saiyan;
			// Restarts the run animation so it switches to the saiyan version.
			BackToRun();
			Invoke("backToNor",timesai);
		}
	}
	void backToNor(){
		// The name is built while _sai is still saiyan, so this matches only the saiyan run
		// animation. During a skill only the form changes, and the next BackToRun picks the normal
		// animation.
		if (_ske.AnimationName == (_sai + "run")) {
			_sai=saiyan.nor;
			BackToRun();
		}
		_sai=saiyan.nor;
	}
	public void Up () {
		if (_canMove&&_canmoveUp) {
			// The tele effect is told the form as an int, 0 for nor and 1 for saiyan, and is
			// removed after one second.
			GameObject tele=(GameObject)Instantiate(Resources.Load("tele"),transform.position,Quaternion.identity);
			tele.GetComponentInChildren<telecontrol>().a=(int)_sai;
			Destroy(tele,1);
			// _canMove is false during the skill2 volley and the skill3 hit, so lane changes are
			// ignored then.
			_pos++;
			audiS.Play();
		}
	}
	public void Down () {
		if (_canMove&&_canmoveDown) {
			GameObject tele=(GameObject)Instantiate(Resources.Load("tele"),transform.position,Quaternion.identity);
			tele.GetComponentInChildren<telecontrol>().a=(int)_sai;
			Destroy(tele,1);
			_pos--;
			audiS.Play();
		}
	}
	/// <summary>
	/// Common exit for every skill and for form changes. It restores movement, loops the run
	/// animation of the current form, hides skill effects and stops the skill2 volley.
	/// </summary>
	void BackToRun(){
		_canMove=true;
		_ske.state.SetAnimation(0,_sai+"run",true);
		skill1.SetActive(false);
		EffSkillKame.SetActive(false);
		_stt=status.run;
		StopCoroutine("skill2");
	}
	void OnTriggerEnter2D (Collider2D col){
		// Pickups are told apart by tag; the refill ones restore mana, health or both to the
		// stored maxima.
		if (col.gameObject.tag == "daumana") {
			mana=PlayerPrefs.GetFloat("mana");
			Instantiate(Resources.Load ("effDau"),transform.position,Quaternion.identity);
			Destroy (col.gameObject);
		}
		if (col.gameObject.tag == "daumau") {
			heart=PlayerPrefs.GetFloat("hp");
			Instantiate(Resources.Load ("effDau"),transform.position,Quaternion.identity);
			Destroy (col.gameObject);
		}
		if (col.gameObject.tag == "dau") {
			mana=PlayerPrefs.GetFloat("mana");
			heart=PlayerPrefs.GetFloat("hp");
			Instantiate(Resources.Load ("effDau"),transform.position,Quaternion.identity);
			Destroy (col.gameObject);
		}
		if (col.gameObject.tag == "gold") {
			PlayerPrefs.SetFloat("gold",PlayerPrefs.GetFloat("gold")+1);
			lbGold.text=PlayerPrefs.GetFloat("gold")+"";
			Instantiate(Resources.Load ("coinEff"),col.transform.position,Quaternion.identity);
			Destroy(col.gameObject);
		}
		if (col.gameObject.tag == "bigcoin") {
			// Big coins scale with bosses spawned so far: with SpawmBoss.countboss at 2, one is
			// worth 100 gold. Gold is written to PlayerPrefs at once rather than at the end of the
			// run.
			PlayerPrefs.SetFloat("gold",PlayerPrefs.GetFloat("gold")+50*SpawmBoss.countboss);
			lbGold.text=PlayerPrefs.GetFloat("gold")+"";
			Instantiate(Resources.Load ("coinEff"),col.transform.position,Quaternion.identity);
			Destroy(col.gameObject);
		}
	}
	public void MyStartListener (Spine.AnimationState state, int trackIndex) {
	}
	
	public void MyEndListener (Spine.AnimationState state, int trackIndex) {
	}
	
	/// <summary>
	/// Called each time an animation completes. The track-0 animation name tells which skill
	/// finished, and _stt must still match that skill for anything to happen.
	/// </summary>
	public void MyLoopListener (Spine.AnimationState state, int trackIndex, int loopCount) {
		if (trackIndex == 0) {
			if (state.GetCurrent(trackIndex).ToString()== "norskill1"||state.GetCurrent(trackIndex).ToString()== "saiyanskill1") {
				if (_stt==status.skill1){
					CancelInvoke ("BackToRun");
					// State returns to run at once, so another skill may start during the 0.3
					// second delay; that skill's CancelInvoke then drops this pending BackToRun.
					Invoke ("BackToRun",0.3f);
					skill1.SetActive(false);
					_stt=status.run;
					GameObject skill= (GameObject)Instantiate(Resources.Load(_sai+"skill1"),skill1.transform.position,Quaternion.identity);
					skill.GetComponent<Rigidbody2D>().velocity=Vector3.right*20;
					skill.name=_sai+"skill1";
				}
			}
			
		}
		if (trackIndex == 0) {
			if (state.GetCurrent(trackIndex).ToString()== "norskill2"||state.GetCurrent(trackIndex).ToString()== "saiyanskill2") {
				if (_stt == status.skill2) {
					// Lane changes stay locked until BackToRun one second later, which also ends
					// the volley.
					_canMove=false;
					Invoke ("BackToRun",1f);
					StartCoroutine("skill2");
				}
			}
		}
		if (trackIndex == 0) {
			if (state.GetCurrent(trackIndex).ToString()== "norskill3"||state.GetCurrent(trackIndex).ToString()== "saiyanskill3") {
				if(_stt==status.skill3){
					// The skill3 prefab lives 1.5 seconds, the same time as the lock on movement.
					_canMove=false;
					GameObject skill=(GameObject)Instantiate(Resources.Load(_sai+"skill3"),skill1.transform.position,Quaternion.identity);
					skill.name=_sai+"skill3";
					Destroy(skill,1.5f);
					Invoke("BackToRun",1.5f);
				}
			}
		}
	}
}
