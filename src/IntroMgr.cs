/*
 * Plays the opening story as a click-through dialog, then hands over to the preloader. Start fills
 * the seven dialog lines for the device's language, starts the DialogStart coroutine and launches
 * looping background music. DialogStart shows one line at a time and idles each frame until
 * NextMessage sets the shared _next flag, which it clears before the next line. Once every line
 * has been acknowledged, it enables the PreLoading component on _preLoading.
 */
using UnityEngine;
using System.Collections;

public class IntroMgr : MonoBehaviour {
	   public int 			_dialogCount;
	   public GameObject 	_preLoading;
	   public GameObject 	_messageGroup;
	   public GameObject 	_dialogNextBn;
	   public UILabel 		_labelDialogText;
	   /// <summary>
	   /// Must hold at least seven entries. InputStoryText writes indexes 0 to 6 and throws on a
	   /// shorter array; entries past 6 keep their inspector text and are still shown.
	   /// </summary>
	   public string[] 		_dialogText;


	   SoundDataAssetLink 	_soundDataAssetLink;

	   /// <summary>
	   /// Set by NextMessage and cleared by DialogStart after each line, so one press advances one
	   /// line.
	   /// </summary>
	   bool _next;



	   void Start() {

			_next = false;
			InputStoryText();
			// Starting the coroutine returns at its first wait, so the music setup below still
			// runs in this same frame.
			StartCoroutine( DialogStart() );

			// Needs a scene object named SoundDataAssetLink. BgmCall reads its clip list, so this
			// lookup has to come before that call.
			_soundDataAssetLink = GameObject.Find( "SoundDataAssetLink" ).GetComponent< SoundDataAssetLink >();


			BgmCall();
	   }

	   IEnumerator DialogStart() {


			yield return new WaitForSeconds( 1f );

			_messageGroup.SetActive( true );

			yield return new WaitForSeconds( 0.2f );


			for ( var i = 0; i < _dialogText.Length; i++) {

				_labelDialogText.text = _dialogText[i];
				// Lets any component on the label object that handles ResetToBeginning restart for
				// the new text.
				_labelDialogText.gameObject.SendMessage( "ResetToBeginning" );

				yield return new WaitForSeconds( 1f );
				_dialogNextBn.SetActive( true );

				// Polls once per frame. Because it yields before the test, at least one frame
				// passes even when _next is already true.
				do { yield return null; } while( !_next );
				_dialogNextBn.SetActive( false );
				// Cleared after the button is hidden, so the next line again waits for its own
				// press.
				_next = false;

				yield return new WaitForSeconds( 0.2f );

			}

			// Runs once the last line has been acknowledged, handing control to the preloader.
			_preLoading.GetComponent< PreLoading >().enabled = true;

	   }

	   void NextMessage() {

			Debug.Log( "Next!!" );
			_next = true;

	   }

	   void InputStoryText() {
			// Uses the device language's enum name, not the CurrentLanguage preference that
			// LanguageDataLoad reads, so the intro can differ from the in-game language choice.
			var sysLanguage 	= Application.systemLanguage.ToString();

			// The cases match the twelve language names LanguageDataLoad supports. Each writes the
			// same seven story lines, and any other language falls through to English in default.
			switch ( sysLanguage ) {
				case( "Korean" ):
					_dialogText[ 0 ] = "나는야 위대한 용사!";
					_dialogText[ 1 ] = "몬스터들을 모두 섬멸해서 내 이름을 세상이 알리리라!"; 
					_dialogText[ 2 ] = "잠깐만. \n왜 그래야 하지?";
					_dialogText[ 3 ] = "왜 위험하게 목숨을 내놓고 몬스터들과 싸워야하지?";
					_dialogText[ 4 ] = "사람은 말이야 머리를 잘 써야 성공할 수 있어.";
					_dialogText[ 5 ] = "난 용사들을 고용해서 안전하게 돈이나 벌어야지.";
					_dialogText[ 6 ] = "하하하. \n난 용사가 아니라 최고 갑부가 될꺼야!";
				break;
				case( "English" ):
					_dialogText[ 0 ] = "I'm a brave solder!";
					_dialogText[ 1 ] = "I'll let the world know my name by destroying all the monsters."; 
					_dialogText[ 2 ] = "Wait a moment! \nWhy should I do that??";
					_dialogText[ 3 ] = "Why do I need to risk my own life?";
					_dialogText[ 4 ] = "People can be successful by using our idea!";
					_dialogText[ 5 ] = "I'm going to earn money hiring solders keeping me safe.";
					_dialogText[ 6 ] = "Hahaha! \nI'll be the best rich man instead of a solder!";
				break;
				case( "Japanese" ):
					_dialogText[ 0 ] = "私は偉大な勇者！";
					_dialogText[ 1 ] = "モンスターを全て殲滅して私の名前を世界がアリう！"; 
					_dialogText[ 2 ] = "ちょっと。 \nなぜようませんか？";
					_dialogText[ 3 ] = "なぜ危険な命を出してモンスターと戦わなければならないですか？";
					_dialogText[ 4 ] = "人はスマートでなければ成功することができています。";
					_dialogText[ 5 ] = "私の戦士を雇用して、安全にお金や稼ぐはず。";
					_dialogText[ 6 ] = "ハハハ。\n私の戦士ではなく、最高の金持ちになる！";
				break;
				case( "Spanish" ):
					_dialogText[ 0 ] = "Soy un soldado valiente!";
					_dialogText[ 1 ] = "Voy a dejar que el mundo sabe mi nombre mediante la destrucción de todos los monstruos."; 
					_dialogText[ 2 ] = "¡Espera un momento!\n¿Por qué debería hacer eso?";
					_dialogText[ 3 ] = "¿Por qué tengo que arriesgar mi propia vida?";
					_dialogText[ 4 ] = "La gente puede tener éxito mediante el uso de su idea!";
					_dialogText[ 5 ] = "Voy a ganar dinero contratar soldados me mantiene a salvo.";
					_dialogText[ 6 ] = "¡Jajaja! \nVoy a ser el mejor hombre rico, en lugar de un soldado!";
				break;
				case( "Italian" ):
					_dialogText[ 0 ] = "Sono un soldato coraggioso!";
					_dialogText[ 1 ] = "Ti farò sapere al mondo il mio nome distruggendo tutti i mostri."; 
					_dialogText[ 2 ] = "Aspetta un attimo! \nPerché dovrei farlo??";
					_dialogText[ 3 ] = "Perché ho bisogno di rischiare la mia vita?";
					_dialogText[ 4 ] = "Le persone possono avere successo utilizzando la vostra idea!";
					_dialogText[ 5 ] = "Ho intenzione di guadagnare soldi assumere soldati tenermi al sicuro.";
					_dialogText[ 6 ] = "Hahaha! \nSarò il migliore uomo ricco invece di un soldato!";
				break;
				case( "German" ):
					_dialogText[ 0 ] = "Ich bin ein tapferer Soldat!";
					_dialogText[ 1 ] = "Ich werde die Welt meinen Namen kennen lassen durch alle Monster zu zerstören."; 
					_dialogText[ 2 ] = "Warte einen Moment! \nWarum sollte ich das tun??";
					_dialogText[ 3 ] = "Warum muss ich mein eigenes Leben zu riskieren?";
					_dialogText[ 4 ] = "Menschen können mit Ihrer Idee erfolgreich sein!";
					_dialogText[ 5 ] = "Ich werde Geld Einstellung Soldaten zu verdienen mir sicher zu halten.";
					_dialogText[ 6 ] = "Hahaha! \nIch werde die beste reicher Mann statt eines Soldaten sein!";
				break;
				case( "French" ):
					_dialogText[ 0 ] = "Je suis un brave soldat!";
					_dialogText[ 1 ] = "Je vais laisser le monde connaître mon nom en détruisant tous les monstres."; 
					_dialogText[ 2 ] = "attendez un moment! \nPourquoi devrais-je faire ça??";
					_dialogText[ 3 ] = "Pourquoi dois-je risquer ma propre vie?";
					_dialogText[ 4 ] = "Les gens peuvent avoir du succès en utilisant votre idée!";
					_dialogText[ 5 ] = "Je vais gagner de l'argent embauche soldats me garder en sécurité.";
					_dialogText[ 6 ] = "Hahaha! \nJe serai le meilleur homme riche à la place d'un soldat!";
				break;
				case( "Portuguese" ):
					_dialogText[ 0 ] = "Eu sou um soldado valente!";
					_dialogText[ 1 ] = "Vou deixar o mundo saber o meu nome por destruir todos os monstros."; 
					_dialogText[ 2 ] = "Espere um momento! \nPor que eu deveria fazer aquilo??";
					_dialogText[ 3 ] = "Por que eu preciso para arriscar a minha própria vida?";
					_dialogText[ 4 ] = "As pessoas podem ser bem-sucedido usando a sua ideia!";
					_dialogText[ 5 ] = "Eu estou indo para ganhar dinheiro soldados contratação de me manter segura.";
					_dialogText[ 6 ] = "Hahaha! \nEu vou ser o melhor homem rico, em vez de um soldado!";
				break;
				case( "ChineseTraditional" ):
					_dialogText[ 0 ] = "我是一個勇敢的戰士！";
					_dialogText[ 1 ] = "我將讓世界通過摧毀所有的怪物知道我的名字。"; 
					_dialogText[ 2 ] = "稍等片刻！ \n我為什麼要這麼做？";
					_dialogText[ 3 ] = "為什麼我需要冒險我自己的生活？";
					_dialogText[ 4 ] = "人們可以通過你的想法是成功的！";
					_dialogText[ 5 ] = "我要去掙錢僱用兵讓我安全。";
					_dialogText[ 6 ] = "哈哈哈！ \n我會是最好的富人，而不是一個戰士！";
				break;
				case( "Russian" ):
					_dialogText[ 0 ] = "Я храбрый солдат!";
					_dialogText[ 1 ] = "Я дам мир знает мое имя, уничтожая всех монстров."; 
					_dialogText[ 2 ] = "Подождите минутку! \nПочему я должен делать это??";
					_dialogText[ 3 ] = "Зачем мне рисковать своей жизнью?";
					_dialogText[ 4 ] = "Люди могут быть успешными, используя вашу идею!";
					_dialogText[ 5 ] = "Я буду зарабатывать деньги, нанимать солдат держит меня в безопасности.";
					_dialogText[ 6 ] = "Хахаха! \nЯ буду лучшим богатым человеком, а не солдат!";
				break;
				case( "Finnish" ):
					_dialogText[ 0 ] = "Olen rohkea sotilas!";
					_dialogText[ 1 ] = "Minä antaa maailman tietää nimeni tuhoamalla kaikki hirviöt."; 
					_dialogText[ 2 ] = "Odota hetki! \nMiksi minun pitäisi tehdä, että ??";
					_dialogText[ 3 ] = "Miksi minun täytyy riskeerata omaa elämääni?";
					_dialogText[ 4 ] = "Ihmiset voi onnistua käyttämällä idea!";
					_dialogText[ 5 ] = "Aion ansaita rahaa palkata sotilaita pitää minut turvassa.";
					_dialogText[ 6 ] = "Hahaha! \nTulen paras rikas mies sijasta sotilas!";
				break;
				case( "Czech" ):
					_dialogText[ 0 ] = "Jsem statečný voják!";
					_dialogText[ 1 ] = "Dám se svět dozvěděl mé jméno tím, že zničí všechny příšery."; 
					_dialogText[ 2 ] = "Počkej chvíli! \nProč bych to měl dělat ??";
					_dialogText[ 3 ] = "Proč musím riskovat svůj vlastní život?";
					_dialogText[ 4 ] = "Lidé mohou být úspěšný pomocí vašeho nápadu!";
					_dialogText[ 5 ] = "Jdu vydělávat peníze najímání vojáků mě udržet v bezpečí.";
					_dialogText[ 6 ] = "Hahaha! \nBudu nejlepší bohatý muž namísto vojáka!";
				break;

				// Same English text as the English case.
				default:
					_dialogText[ 0 ] = "I'm a brave solder!";
					_dialogText[ 1 ] = "I'll let the world know my name by destroying all the monsters."; 
					_dialogText[ 2 ] = "Wait a moment! \nWhy should I do that??";
					_dialogText[ 3 ] = "Why do I need to risk my own life?";
					_dialogText[ 4 ] = "People can be successful by using our idea!";
					_dialogText[ 5 ] = "I'm going to earn money hiring solders keeping me safe.";
					_dialogText[ 6 ] = "Hahaha! \nI'll be the best rich man instead of a solder!";
				break;


			}


	   }

	   void BgmCall() {
			// Creates a new, unparented GameObject named BGM each time this runs.
			GameObject bgm 		= new GameObject( "BGM" );
			bgm.AddComponent< AudioSource >();
			bgm.GetComponent<AudioSource>().loop 	= true;
			// Takes the first clip of the SoundDataAssetLink list and plays it looping at 30%
			// volume.
			bgm.GetComponent<AudioSource>().clip 	= _soundDataAssetLink._soundDataAsset[0];
			bgm.GetComponent<AudioSource>().volume = 0.3f;

			// Toggling the object off and on re-enables the AudioSource after its clip is set. Its
			// play-on-awake behaviour, on by default, then starts the clip.
			bgm.SetActive( false );
			bgm.SetActive( true );

	   }
}
