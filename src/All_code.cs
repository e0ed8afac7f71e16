using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;



/// <summary>
/// Drives the car-select and level-select menus. Start fills the labels and builds the level grid.
/// LateUpdate keeps the money, price, buy and start controls in step with the current page. The
/// swipe and touch handlers move between pages, buy items, toggle options or load a scene. Page
/// moves share the ready flag with wait(), which locks input for one second.
/// </summary>
[System.Serializable]
public class MenuCreator : MonoBehaviour
{
	/// <summary>
	/// Input gate for page changes. It is set false when a one-second page slide starts and back to
	/// true by wait(), so a second swipe cannot start mid-slide.
	/// </summary>
	public bool ready = true;
	/// <summary>
	/// Index of the shown page. In CarSelect it indexes GameManager.costcar and igotcar; elsewhere
	/// it indexes igotlvl and costlvl. It also sets the first level that Start loads, as page times
	/// 10.
	/// </summary>
	public int page = 0;
	/// <summary>
	/// Highest page index, inclusive: a left swipe stops once page equals it, and wait() hides the
	/// right arrow there.
	/// </summary>
	public int pagecount = 1;
	
	public GameObject bt_droite;
	public GameObject bt_gauche;

	public GameObject OptionMenu;
	public GameObject BaseMenu;
	public GameObject bt_start;

	public EasyFontTextMesh money;
	public EasyFontTextMesh cost;
	public EasyFontTextMesh buy;
	
	/// <summary>
	/// When false, Start skips building the level button grids.
	/// </summary>
	public bool create = true;
	
	public string[] levelname;
	
	/// <summary>
	/// The option labels are set only for the values 1 and 2 of controltype and Quality; any other
	/// value leaves the label text as it was in the scene.
	/// </summary>
	public virtual void Start()
	{
		if (GameManager.controltype == 1) {
			((EasyFontTextMesh)GameObject.Find("Control").GetComponent(typeof (EasyFontTextMesh))).Text = "Control: Touch";
		}
		else {
			if (GameManager.controltype == 2) {
				((EasyFontTextMesh)GameObject.Find("Control").GetComponent(typeof (EasyFontTextMesh))).Text = "Control: Sensor";
			}
		}

		if (GameManager.Quality == 1) {
			((EasyFontTextMesh)GameObject.Find("Quality").GetComponent(typeof (EasyFontTextMesh))).Text = "Quality: Off";
		}
		else {
			if (GameManager.Quality == 2) {
				((EasyFontTextMesh)GameObject.Find("Quality").GetComponent(typeof (EasyFontTextMesh))).Text = "Quality: Full";
			}
		}

		if (GameManager.Sound) {
			((EasyFontTextMesh)GameObject.Find("Sound").GetComponent(typeof (EasyFontTextMesh))).Text = "Sound: ON";
		}
		else {
			((EasyFontTextMesh)GameObject.Find("Sound").GetComponent(typeof (EasyFontTextMesh))).Text = "Sound: OFF";
		}

		// GameObject.Find returns only active objects, so any name-based lookup of a label that
		// sits under OptionMenu has to come before this line.
		OptionMenu.SetActive(false);
		bt_start = GameObject.Find("Start");
		money = (EasyFontTextMesh)GameObject.Find("money").GetComponent("EasyFontTextMesh");
		cost = (EasyFontTextMesh)GameObject.Find("cost").GetComponent("EasyFontTextMesh");
		buy = (EasyFontTextMesh)GameObject.Find("buy").GetComponent("EasyFontTextMesh");

		if (create) {
			// Two grids of 10 buttons each, in 5 columns of 14 by 15 units. The first starts at x
			// -30 and is numbered 1 to 10; the second starts at x 60 and is numbered 11 to 20.
			createGridMenu(14, 15, 5, 10, -30, 21, 0);
			createGridMenu(14, 15, 5, 10, 60, 21, 10);
		}

		// The arrows must be found before wait() runs, since its first part uses them at once.
		bt_gauche = GameObject.Find("Camera/BaseMenu/gauche");
		bt_droite = GameObject.Find("Camera/BaseMenu/droite");
		// At startup ready is already true, so only the arrow-visibility part of wait() matters
		// here.
		StartCoroutine(wait());
	}

	/// <summary>
	/// A zero in igotcar or igotlvl means owned: the start button shows and the price and buy
	/// button hide. Any other value shows the price and buy button, and the second test then hides
	/// buy unless money covers the price.
	/// </summary>
	public virtual void LateUpdate()
	{
		money.Text = string.Empty + GameManager.money + "$";
		if (Application.loadedLevelName == "CarSelect") {
			cost.Text = string.Empty + GameManager.costcar[page] + "$";
			if (GameManager.igotcar[page] == 0) {
				bt_start.SetActive(true);
				cost.gameObject.SetActive(false);
				buy.gameObject.SetActive(false);
			}
			else {
				cost.gameObject.SetActive(true);
				bt_start.SetActive(false);
				buy.gameObject.SetActive(true);
			}

			// Buy stays visible only if the step above showed it and the price is affordable. With
			// money 500 and cost 800, buy hides while the price stays shown.
			if (GameManager.costcar[page] <= GameManager.money && buy.gameObject.activeSelf) {
				buy.gameObject.SetActive(true);
			}
			else {
				buy.gameObject.SetActive(false);
			}
		}
		else {
			if (GameManager.igotlvl[page] == 0) {
				bt_start.SetActive(true);
				cost.gameObject.SetActive(false);
				buy.gameObject.SetActive(false);
			}
			else {
				// Unlike in the CarSelect branch, the level price text is refreshed only while the
				// level is not owned.
				cost.Text = string.Empty + GameManager.costlvl[page] + "$";
				cost.gameObject.SetActive(true);
				bt_start.SetActive(false);
				buy.gameObject.SetActive(true);
			}

			if (GameManager.costlvl[page] <= GameManager.money && buy.gameObject.activeSelf) {
				buy.gameObject.SetActive(true);
			}
			else {
				buy.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Lays out nbBt button prefabs row by row from the point (bx, by), stepping right by largeurBT
	/// and starting a new row hauteurBT lower every nbCol buttons. The page argument is a numbering
	/// offset, not the page field.
	/// </summary>
	public virtual void createGridMenu(float largeurBT,
	                           float hauteurBT,
	                           float nbCol,
	                           float nbBt,
	                           float bx,
	                           float by,
	                           float page)
	{
		int colMax = (int)(nbCol);
		for (int i = 0; i < nbBt; i++) {
			// The column comes from the remainder and the row from integer division. With 5
			// columns, i = 7 sits at column 2, row 1, so h = bx + 28 and v = by - 15 for 14 by 15
			// buttons. The division is already integer, so RoundToInt changes nothing.
			float h = bx + (largeurBT * (i % colMax));
			float v = by - (hauteurBT * Mathf.RoundToInt(i / colMax));
			GameObject new_BT = (GameObject)Instantiate(Resources.Load("BtContainer"), new Vector3(h, v, 0), Quaternion.identity);
			// Button names are 1-based level numbers plus the offset, and they index levelStars
			// and levelscore at name - 1.
			var name = i + 1 + page;
			string s_name = name.ToString();
			new_BT.name = s_name;
			TextMesh[] children = new_BT.GetComponentsInChildren<TextMesh>();
			TextMesh child = null;
			foreach (TextMesh cur in children) {
				if (cur.gameObject.name.Contains("A_LevelText")) {
					child = cur;
				}
			}

			// These path lookups depend on the new button already carrying its unique number as
			// its name.
			var locked = GameObject.Find(s_name + "/Locked");
			var stars = GameObject.Find(s_name + "/Stars");
			// A level with at least one star counts as unlocked: the lock hides and the score text
			// shows. Otherwise the stars and the score text hide.
			if (GameManager.levelStars[(int)(name - 1)] > 0) {
				locked.gameObject.SetActive(false);
				child.gameObject.SetActive(true);
			}
			else {
				stars.gameObject.SetActive(false);
				child.gameObject.SetActive(false);
			}

			// The BtBase child is renamed to the level number because On_TouchStart parses the
			// picked object's name with int.Parse to choose the level to load.
			var btBase = GameObject.Find(s_name + "/BtBase");
			btBase.name = s_name;
			// The score text is written even when it is hidden for a locked level.
			child.text = GameManager.levelscore[(int)(name - 1)].ToString();
		}
	}

	/// <summary>
	/// Compares the swipe direction by its string form, and acts only while ready. A left swipe
	/// moves the menu 100 units right and advances the page; a right swipe does the reverse. Each
	/// stays within 0 to pagecount.
	/// </summary>
	public virtual void On_SwipeEnd(Gesture gesture)
	{
		if (ready) {
			Debug.Log(string.Empty + gesture.swipe);
			if (gesture.swipe.ToString() == "Left") {
				if (page != pagecount) {
					// The tween reads the current x when it starts and pins y to 20 and z to 0.
					// Its one-second time matches the one-second lock in wait().
					iTween.MoveTo(gameObject,
				              iTween.Hash("x",
				                       (gameObject.transform.position.x + 100),
				                       "y",
				                       20,
				                       "z",
				                       0,
				                       "delay",
				                       0,
				                       "time",
				                       1,
				                       "looptype",
				                       "none",
				                       "easetype",
				                       "EaseInOutBack"));
					page += 1;
					ready = false;
					StartCoroutine(wait());
				}
			}
			else {
				if (gesture.swipe.ToString() == "Right" && page != 0) {
					iTween.MoveTo(gameObject,
				              iTween.Hash("x",
				                       (gameObject.transform.position.x - 100),
				                       "y",
				                       20,
				                       "z",
				                       0,
				                       "delay",
				                       0,
				                       "time",
				                       1,
				                       "looptype",
				                       "none",
				                       "easetype",
				                       "EaseInOutBack"));
					page -= 1;
					ready = false;
					StartCoroutine(wait());
				}
			}
		}
	}

	/// <summary>
	/// Dispatches on the picked object's name. The arrow branches do not bound page themselves;
	/// they rely on wait() having hidden the arrow at page 0 or at pagecount.
	/// </summary>
	public virtual void On_TouchStart(Gesture gesture)
	{
		if (gesture.pickObject != null && ready) {
			if (gesture.pickObject.name == "droite") {
				iTween.MoveTo(gameObject,
			              iTween.Hash("x", (gameObject.transform.position.x + 100), "y", 20, "z", 0, "delay", 0, "time", 1, "looptype", "none", "easetype", "EaseInOutBack"));
				page += 1;
				ready = false;
				StartCoroutine(wait());
			}
			else {
				if (gesture.pickObject.name == "gauche") {
					iTween.MoveTo(gameObject,
				              iTween.Hash("x",
				                       (gameObject.transform.position.x - 100),
				                       "y",
				                       20,
				                       "z",
				                       0,
				                       "delay",
				                       0,
				                       "time",
				                       1,
				                       "looptype",
				                       "none",
				                       "easetype",
				                       "EaseInOutBack"));
					page -= 1;
					ready = false;
					StartCoroutine(wait());
				}
				else {
					// LateUpdate shows buy only when the item is affordable. A purchase marks the
					// item owned with 0 and subtracts its price, after which LateUpdate shows the
					// start button instead.
					if (gesture.pickObject.name == "buy") {
						if (Application.loadedLevelName == "CarSelect") {
							GameManager.igotcar[page] = 0;
							GameManager.money -= GameManager.costcar[page];
						}
						else {
							GameManager.igotlvl[page] = 0;
							GameManager.money -= GameManager.costlvl[page];
						}
					}
					else {
						if (gesture.pickObject.name == "Option") {
							// Toggling both swaps which of the two menus is visible, provided
							// exactly one of them was active.
							BaseMenu.SetActive(!BaseMenu.activeSelf);
							OptionMenu.SetActive(!OptionMenu.activeSelf);
						}
						else {
							// controltype cycles between 1 (touch) and 2 (sensor), and the text is
							// set on the picked label itself.
							if (gesture.pickObject.name == "Control") {
								if (GameManager.controltype == 1) {
									GameManager.controltype = 2;
									((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text = "Control: Sensor";
								}
								else {
									if (GameManager.controltype == 2) {
										GameManager.controltype = 1;
										((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text
											 = "Control: Touch";
									}
								}
							}
							else {
								if (gesture.pickObject.name == "Quality") {
									if (GameManager.Quality == 1) {
										GameManager.Quality = 2;
										((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text
											 = "Quality: Full";
									}
									else {
										if (GameManager.Quality == 2) {
											GameManager.Quality = 1;
											((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text
												 = "Quality: Off";
										}
									}
								}
								else {
									if (gesture.pickObject.name == "Sound") {
										// The label is read after the call so it reflects the
										// Sound value that option_sound leaves behind.
										GameManager.option_sound();
										if (GameManager.Sound) {
											((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text = "Sound: ON";
										}
										else {
											((EasyFontTextMesh)gesture.pickObject.gameObject.GetComponent(typeof (EasyFontTextMesh))).Text
												 = "Sound: OFF";
										}
									}
									else {
										// In CarSelect the page becomes the chosen car and the
										// level select loads; elsewhere the first level of the
										// page loads. While multi is set, or while hosting in
										// CarSelect, this button does nothing here.
										if (gesture.pickObject.name == "Start") {
											if (Application.loadedLevelName == "CarSelect") {
												GameManager.incar = page;
												if (GameManager.iamserver && GameManager.multi) {
												}
												else {
													// Before loading, the camera is moved away, any
													// Invoke of up on this component is cancelled and
													// the page controls are destroyed.
													CancelInvoke("up");
													Camera.main.gameObject.transform.position = new Vector3(-100, 0, 0);
													Destroy(bt_droite);
													Destroy(bt_gauche);
													Destroy(bt_start);
													Destroy(money.gameObject);
													Destroy(buy.gameObject);
													Destroy(cost.gameObject);
													Application.LoadLevel("LevelSelect");
												}
											}
											else {
												if (GameManager.multi) {
												}
												else {
													Camera.main.gameObject.transform.position = new Vector3(-100, 0, 0);
													CancelInvoke("up");
													Destroy(bt_droite);
													Destroy(bt_gauche);
													Destroy(bt_start);
													Destroy(money.gameObject);
													Destroy(buy.gameObject);
													Destroy(cost.gameObject);
													// Start plays the first level of the page: each page holds 10 levels.
													GameManager.inlevel = page * 10;
													// With page 1, inlevel becomes 10 and the scene
													// level11 loads, since scene names are 1-based.
													Application.LoadLevel("level" + (GameManager.inlevel + 1));
												}
											}
										}
										else {
											// Any other picked name is taken as a level number,
											// such as a renamed BtBase; int.Parse throws a
											// FormatException for a non-numeric name.
											Camera.main.gameObject.transform.position = new Vector3(-100, 0, 0);
											CancelInvoke("up");
											// Every object tagged Finish in the scene is destroyed
											// before the level loads.
											var delete = GameObject.FindGameObjectsWithTag("Finish");
											for (var i = 0; i < delete.Length; i = i + 1) {
												Destroy(delete[i]);
											}

											// The scene name is 1-based and inlevel is 0-based:
											// picking 12 sets inlevel to 11 and loads level12.
											GameManager.inlevel = int.Parse(gesture.pickObject.name) - 1;
											Application.LoadLevel("level" + gesture.pickObject.name);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs synchronously up to the yield when started, so the arrows match the new page at once.
	/// ready is restored one second later, when the page slide has finished.
	/// </summary>
	public virtual IEnumerator wait()
	{
		if (page == 0) {
			bt_gauche.SetActive(false);
		}
		else {
			bt_gauche.SetActive(true);
		}

		if (page == pagecount) {
			bt_droite.SetActive(false);
		}
		else {
			bt_droite.SetActive(true);
		}

		yield return new WaitForSeconds(1);
		ready = true;
	}
}
/// <summary>
/// Runs a timed round. Start hides the menus, and ready() counts down and then starts the
/// once-a-second ontime tick. Button events and device tilt set the vertical, horizontal and boost
/// inputs, and crash() closes the round with score, money and a save. Escape toggles a pause once
/// the countdown is done.
/// </summary>
[System.Serializable]
public class Pad : MonoBehaviour
{
	public VehicleParent vehicule;
	/// <summary>
	/// Throttle input: 1 while haut or boost is held, -1 for bas, and 0 on release.
	/// </summary>
	public float vertical;
	/// <summary>
	/// Steering from -1 to 1. The gauche and droite buttons set it, and tilt overwrites it every
	/// frame when controltype is 2.
	/// </summary>
	public float horizontal;
	public bool boost;
	public GameObject Menuend;
	public GameObject Menucontrol;
	public GameObject spine;
	public EasyFontTextMesh BestScore;
	public EasyFontTextMesh StartInfo;
	/// <summary>
	/// Set one second after GO; until then Escape does not pause.
	/// </summary>
	public bool Ready;
	/// <summary>
	/// Guards crash() so that score, money and the save are applied once per round.
	/// </summary>
	public bool ended;
	/// <summary>
	/// Degrees added to the tilt angle before mapping, which shifts the neutral position.
	/// </summary>
	public float centreAngleOffset = 0;
	public bool forward = true;
	/// <summary>
	/// Tilt in degrees that gives full steering; beyond it the input is clamped.
	/// </summary>
	public float fullTiltAngle = 25;
	/// <summary>
	/// Seconds left in the round; each ontime call takes one.
	/// </summary>
	public int time = 60;
	public glareFxCheapSM20 fx1;
	public AmplifyColorEffect fx2;
	
	public virtual void Start()
	{
		vertical = 0;
		horizontal = 0;
		BestScore = GameObject.Find("BestScore").GetComponent("EasyFontTextMesh") as EasyFontTextMesh;
		StartInfo = GameObject.Find("StartInfo").GetComponent("EasyFontTextMesh") as EasyFontTextMesh;
		Menuend.SetActive(false);
		Menucontrol.SetActive(false);
		Instantiate(Resources.Load("Load"), Vector3.zero, Quaternion.identity);
		StartCoroutine(ready());
		if (Application.loadedLevelName == "road") {
			Debug.Log("road");
			forward = false;
		}

		// Quality 1 turns both screen effects off and 2 turns them on; other values keep their
		// enabled state.
		if (GameManager.Quality == 1) {
			fx1.enabled = false;
			fx2.enabled = false;
		}
		else {
			if (GameManager.Quality == 2) {
				fx1.enabled = true;
				fx2.enabled = true;
			}
		}
	}

	/// <summary>
	/// Called every second from InvokeRepeating, and each tick adds 100 points. A 60-second round
	/// that reaches zero adds 6000 points before crash() ends it.
	/// </summary>
	public virtual void ontime()
	{
		time -= 1;
		vehicule.score += 100;
		if (time == 0) {
			crash();
			CancelInvoke("ontime");
		}
	}

	public virtual void crash()
	{
		// The round ends once: a later call, on a frame still crashing or fallen, does nothing.
		if (ended) {
			return;
		}
		ended = true;
		CancelInvoke("ontime");
		// Only a better score replaces the stored best for inlevel, but the full round score is
		// always added to money. A best of 3000 and a score of 2500 keep 3000 and add 2500.
		if (GameManager.levelscore[GameManager.inlevel] < vehicule.score) {
			GameManager.levelscore[GameManager.inlevel] = (int)(vehicule.score);
		}

		GameManager.money = (int)(GameManager.money + vehicule.score);
		GameManager.saveProgress();
		// No space separates the label and the number, giving text like Best3000.
		BestScore.Text = "Best" + GameManager.levelscore[GameManager.inlevel];
		Menucontrol.SetActive(false);
		Menuend.SetActive(true);
	}

	/// <summary>
	/// Countdown: one second of nothing, then 3, 2, 1 and GO a second apart, so GO appears four
	/// seconds in. The tick starts one second after GO.
	/// </summary>
	public virtual IEnumerator ready()
	{
		yield return new WaitForSeconds(1);
		StartInfo.Text = "3";
		yield return new WaitForSeconds(1);
		StartInfo.Text = "2";
		yield return new WaitForSeconds(1);
		StartInfo.Text = "1";
		yield return new WaitForSeconds(1);
		StartInfo.Text = "GO";
		Menucontrol.SetActive(true);
		// The tick uses scaled time, so pausing with Time.timeScale 0 also stops the countdown of
		// time.
		InvokeRepeating("ontime", 1f, 1f);
		if (GameManager.controltype == 2) {
			// In sensor mode the on-screen steering arrows are hidden; Find only sees them if they
			// are still active at this moment.
			GameObject.Find("droite").SetActive(false);
			GameObject.Find("gauche").SetActive(false);
		}

		yield return new WaitForSeconds(1);
		StartInfo.Text = string.Empty;
		Ready = true;
	}

	public virtual void LateUpdate()
	{
		float inputTiltAngle = 0;
		if (Input.acceleration != Vector3.zero) {
			if (forward) {
				// This turns the device's gravity vector into a roll angle in degrees (Mathf.Rad2Deg is
				// 180/π); while the device reports no acceleration, the angle stays at 0, which
				// means straight ahead.
				inputTiltAngle = Mathf.Atan2(Input.acceleration.x, -Input.acceleration.y) * Mathf.Rad2Deg + centreAngleOffset;
			}
			else {
				if (forward == false) {
					inputTiltAngle = Mathf.Atan2(Input.acceleration.x, -Input.acceleration.y) * Mathf.Rad2Deg + centreAngleOffset;
				}
			}
		}

		// InverseLerp clamps to 0..1 and the result is mapped to -1..1. With fullTiltAngle 25, a
		// tilt of 12.5 gives 0.5, a tilt of 0 gives 0 and a tilt of 40 gives 1.
		float horizontalAnalogue = Mathf.InverseLerp(-fullTiltAngle, fullTiltAngle, inputTiltAngle) * 2 - 1;
		if (GameManager.controltype == 2) {
			horizontal = horizontalAnalogue;
		}

		// crash() is called on every frame while crashing stays true; it ends the round once.
		if (vehicule != null && vehicule.crashing) {
			crash();
		}

		if (vehicule == null) {
			// The car is looked up by name, and from the next frame on the crash test above sees
			// it.
			vehicule = GameObject.Find("Car").GetComponent("VehicleParent") as VehicleParent;
		}

		// Pause applies only outside the three menu scenes. Menuend doubles as the pause panel,
		// and timeScale toggles, with any value other than 1 set back to 1.
		if (Application.loadedLevelName != "Menu" && Application.loadedLevelName != "CarSelect" && Application.loadedLevelName != "LevelSelect") {
			if (Input.GetKeyDown(KeyCode.Escape) && Ready) {
				Debug.Log("pause");
				Menuend.SetActive(!Menuend.activeSelf);
				Menucontrol.SetActive(!Menucontrol.activeSelf);
				if (Time.timeScale == 1) {
					Time.timeScale = 0;
				}
				else {
					Time.timeScale = 1;
				}
			}
		}
	}

	public virtual void OnEnable()
	{
		// The EasyButton events are static, so the handlers are removed on disable and on destroy.
		// Removing a handler that is not attached is harmless, so both removals may run.
		EasyButton.On_ButtonDown += this.On_ButtonDown;
		EasyButton.On_ButtonPress += this.On_ButtonPress;
		EasyButton.On_ButtonUp += this.On_ButtonUp;
	}

	public virtual void OnDisable()
	{
		EasyButton.On_ButtonDown -= this.On_ButtonDown;
		EasyButton.On_ButtonPress -= this.On_ButtonPress;
		EasyButton.On_ButtonUp -= this.On_ButtonUp;
	}

	public virtual void OnDestroy()
	{
		EasyButton.On_ButtonDown -= this.On_ButtonDown;
		EasyButton.On_ButtonPress -= this.On_ButtonPress;
		EasyButton.On_ButtonUp -= this.On_ButtonUp;
	}

	public virtual void On_ButtonDown(string buttonName)
	{
	}

	/// <summary>
	/// Sets the input values while a button is pressed and eases the spine child toward a lean.
	/// Each call moves it by Time.deltaTime * 6 of the remaining gap, about a tenth at 60 frames
	/// per second.
	/// </summary>
	public virtual void On_ButtonPress(string buttonName)
	{
		if (buttonName == "haut") {
			vertical = 1;
		}
		else {
			if (buttonName == "bas") {
				vertical = -1;
			}
			else {
				if (buttonName == "gauche") {
					horizontal = -1;
					if (spine != null) {
						Vector3 localPosition = spine.transform.localPosition;
						localPosition.x = Mathf.Lerp(spine.transform.localPosition.x,
						                             -0.025f,
						                             (Time.deltaTime * 6));
						spine.transform.localPosition = localPosition;
					}
				}
				else {
					if (buttonName == "droite") {
						horizontal = 1;
						if (spine != null) {
							Vector3 localPosition = spine.transform.localPosition;
							localPosition.x = Mathf.Lerp(spine.transform.localPosition.x,
							                             0.025f,
							                             (Time.deltaTime * 6));
							spine.transform.localPosition = localPosition;
						}
					}
					else {
						if (buttonName == "boost") {
							vertical = 1;
							boost = true;
							if (spine != null) {
								Vector3 localPosition = spine.transform.localPosition;
								localPosition.z = Mathf.Lerp(spine.transform.localPosition.z,
								                             -0.05f,
								                             (Time.deltaTime * 6));
								spine.transform.localPosition = localPosition;
							}
						}
						else {
							if (buttonName == "next") {
							}
							else {
								if (buttonName == "back") {
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Releasing a direction or boost zeroes its axis; next reloads the current scene and back
	/// loads Menu.
	/// </summary>
	public virtual void On_ButtonUp(string buttonName)
	{
		if (buttonName == "haut") {
			vertical = 0;
		}
		else {
			if (buttonName == "bas") {
				vertical = 0;
			}
			else {
				if (buttonName == "gauche") {
					horizontal = 0;
				}
				else {
					if (buttonName == "droite") {
						horizontal = 0;
					}
					else {
						if (buttonName == "boost") {
							vertical = 0;
							boost = false;
						}
						else {
							if (buttonName == "replay") {
							}
							else {
								if (buttonName == "next") {
									Instantiate(Resources.Load("Show"), Vector3.zero, Quaternion.identity);
									// Time.timeScale survives a level load; the pause menu leaves it at 0.
									Time.timeScale = 1;
									Application.LoadLevel(Application.loadedLevelName);
								}
								else {
									if (buttonName == "back") {
										Instantiate(Resources.Load("Show"), Vector3.zero, Quaternion.identity);
										Time.timeScale = 1;
										Application.LoadLevel("Menu");
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
[System.Serializable]
public class dontdestroy : MonoBehaviour
{
	public virtual void Awake()
	=> DontDestroyOnLoad(gameObject);
}
/// <summary>
/// Moves the object along x at speed units per second, toward +x unless rotation is set. It
/// destroys the object once it is more than 400 units from the main camera.
/// </summary>
[System.Serializable]
public class auto : MonoBehaviour
{
	public float speed = 40;
	public bool rotation = false;
	public Transform cam;

	public virtual void Start()
	{
		// The camera transform is cached once, so Camera.main must exist when Start runs.
		cam = Camera.main.gameObject.transform;
	}

	public virtual void LateUpdate()
	{
	    float dist;
		Vector3 position;
		if (rotation == false) {
			position = transform.position;
			position.x = transform.position.x + (Time.deltaTime * speed);
			transform.position = position;
		}
		else {
			position = transform.position;
			position.x = transform.position.x - (Time.deltaTime * speed);
			transform.position = position;
		}

		// The distance is full 3D. At speed 40, an object moving straight away from a camera at
		// its start point is removed after 10 seconds.
		dist = Vector3.Distance(cam.position, transform.position);
		if (dist > 400) {
			Destroy(gameObject);
		}
	}
}
/// <summary>
/// Tracks whether the trigger is free of objects tagged Voiture: ready goes false when one enters
/// or stays and true when one leaves.
/// </summary>
[System.Serializable]
public class checkAutoIn : MonoBehaviour
{
	public bool ready = true;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Voiture") {
			ready = false;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// With several colliders inside, each Stay call overwrites the flag, so it follows
		// whichever collider was reported last in that step.
		if (other.tag == "Voiture") {
			ready = false;
		}
		else {
			ready = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Voiture") {
			ready = true;
		}
	}
}
/// <summary>
/// Collects objects tagged Finish when this trigger touches them, adding 150 points to the vehicle
/// found on this object's root.
/// </summary>
[System.Serializable]
public class checkhit : MonoBehaviour
{
	public Pad pad;
	public VehicleParent vehicule;
	public HUDScript hud;
	public GameObject prefabhit;
	public virtual void Start()
	{
		prefabhit = (GameObject)Resources.Load("HitEffect");
	}
	public virtual void Update()
	{
		// The vehicle and the HUD are looked up lazily each frame until found.
		if (vehicule == null) {
			vehicule = gameObject.transform.root.gameObject.GetComponent("VehicleParent") as VehicleParent;
		}
		
		if (hud == null) {
		hud = GameObject.Find("HUD").GetComponent("HUDScript") as HUDScript;
		}


	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject b;
		// A hit effect is spawned at the target and removed 1.5 seconds later. The target is then
		// destroyed so it scores once.
		if (other.gameObject.tag == "Finish") {
		    b = (GameObject)Instantiate(prefabhit, other.transform.position, other.transform.rotation);
					Object.Destroy(b, 1.5f);
					vehicule.score += 150;
					Destroy(other.gameObject);
		}
	}
}
/// <summary>
/// Turns this object smoothly about the vertical axis to follow an object named Spawn. When none
/// exists, it creates one from prefab at a random Respawn-tagged spot.
/// </summary>
[System.Serializable]
public class flechelookat : MonoBehaviour
{
	public GameObject obj;
	public GameObject prefab;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (obj == null) {
			obj = GameObject.Find("Spawn");
			if (obj == null) {
				var spawnpos = GameObject.FindGameObjectsWithTag("Respawn");
				// Random.Range with ints excludes the maximum, so any Respawn point may be picked;
				// at least one must exist, or the index fails.
				obj = (GameObject)Instantiate(prefab, spawnpos[Random.Range(0, spawnpos.Length)].transform.position,
				                              Quaternion.identity);
				obj.name = "Spawn";
			}
		}
		else {
			Vector3 relativePos = new Vector3(obj.transform.position.x, transform.position.y, obj.transform.position.z) -
			                      transform.position;
			// The target is flattened to this object's height so the turn stays horizontal.
			// LookRotation of the negated offset points the forward axis away from the target.
			var rotation = Quaternion.LookRotation(-relativePos, Vector3.up);
			// Each frame closes Time.deltaTime * 2 of the remaining angle, so the turn eases in
			// rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
		}
	}
}
