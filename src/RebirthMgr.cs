/*
 * Gates rebirth on player level: reads the stored count, derives the required level, enables the
 * button once reached, fills info labels and prestige icons, and on confirmation bumps the count
 * and loads the Rebirth scene.
 */
using UnityEngine;

public class RebirthMgr : MonoBehaviour {

	public static RebirthMgr _rebirthMgr;
	
	public int _rebirthLv;
	
	public UILabel _labelRebirthInfo;
	public UILabel _labelNextRebirthInfo;
	public UISprite _rebirthBn;
	public UISprite[] _prestigeIcon;
	public UILabel _labelCanRebirthLv;
	
	private int _canRebirthLv;
	
	void Awake(){
		
		_rebirthMgr = this;
		
		_rebirthLv = PlayerPrefs.GetInt("RebirthLv");
		IconAllHide();
		// The required level grows by 300 per rebirth; a count of 2 gives 200 + 600 = 800.
		_canRebirthLv = 200 + _rebirthLv*300;
		
	}
	
	void Start () {
		
		_labelCanRebirthLv.text = _canRebirthLv.ToString();
		
	}
	
	void CanRebirthCheck(){
		
		if(SystemMgr._systemMgr._myLevel >= _canRebirthLv){
			
			// Past 20 rebirths the button and level label are hidden instead of enabled.
			if(_rebirthLv <= 20){
				
				_rebirthBn.GetComponent<BoxCollider>().enabled = true;
				_rebirthBn.color = new Color(0.4f,0.7f,0.35f);
			}else{
				_rebirthBn.gameObject.SetActive(false);
				_labelCanRebirthLv.gameObject.SetActive(false);
			}
		}
	}
	
	void CallRebirthInfo(string _info){
		
		// _info carries the current and next texts split by '_'; at a count of 1 or less the
		// current text becomes localized zero-rebirth wording.
		string _current = _info.Split('_')[0];
		string _next = _info.Split('_')[1];
		
		if(_rebirthLv <= 1){
			
			string _rebirths = LanguageDataLoad._languageDataLoad._languageDb["TRANS_32"];
			string _goldBonus = LanguageDataLoad._languageDataLoad._languageDb["TRANS_38"];
			string _none = LanguageDataLoad._languageDataLoad._languageDb["TRANS_34"];
			
			_current = _rebirths + " : 0" + "\n" + _goldBonus + " "+ _none;
		}
		
		_labelRebirthInfo.text = _current;
		_labelNextRebirthInfo.text = _next;
		
		// Shows one icon fewer than the count; a count of 3 shows icons 0 and 1.
		for(int i = 0 ; i < _rebirthLv-1 ; i++){
		
			_prestigeIcon[i].gameObject.SetActive(true);
		}
	}
	
	void RebirthGo(){
		
		if(SystemMgr._systemMgr._myLevel >= _canRebirthLv){
			
			PlayerPrefs.SetInt("RebirthLv",_rebirthLv+1);
			Application.LoadLevel("Rebirth");
		}
	}
	
	void IconAllHide(){
		
		for(int i = 0 ; i < _prestigeIcon.Length ; i++){
			
			_prestigeIcon[i].gameObject.SetActive(false);
		}
	}
	
}
