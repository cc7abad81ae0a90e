/*
 * Drives a menu camera that slides along the X axis, with one stage or championship cup every
 * distanceBetweenStages units. Each frame, Update places the camera once after LoadParameters
 * reports loaded data, then applies menu-button and touch-drag input, decays and clamps the
 * velocity, runs any pending button or resituate move, and lets StopCamera pull it onto the
 * nearest slot. The static lists stages, buttons and cups are created empty in Start and filled by
 * other code. ShowStages keeps only a window of objects around the current index active. While
 * resting on a slot, the camera publishes that index to LoadParameters or LoadCampeonatos and sets
 * the drag flags those classes read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class CameraMainMenu : MonoBehaviour {
    /// <summary>
    /// Target position set by CameraMoveLeft and CameraMoveRight; only MoveNext and MovePrevious
    /// read it, and only in tournament mode.
    /// </summary>
    private Vector3 nuevoDestino = Vector3.zero;
    /// <summary>
    /// Units per second for button-driven moves: with the default spacing of 4.5, one step takes
    /// about 4.5 / 15.55 ≈ 0.29 seconds.
    /// </summary>
    private const float TIME_CHANGE_LEFT_RIGHT = 15.55f;
    public bool levelIsTorneos;
    public bool levelIsCampeonatos;
    [Range(2.0f, 8.0f)] public float distanceBetweenStages = 4.5f;
    [Range(0.01f, 1.0f)] public float xSpeed = 0.5f;
    [Range(0.01f, 10.0f)] public float smoothTime = 2f;
    [Range(0.01f, 1.0f)] public float rangeToStop = 2f;
    [Range(0.01f, 1.0f)] public float rangeToShowMenu = 0.05f;
    [Range(1.0f, 20.0f)] public float timeToReposition = 5f;
    [Range(1.0f, 5.0f)] public float speedAnimation = 3f;
    /// <summary>
    /// Half-width of the active window in ShowStages: with 2 and the camera on index 5, indices 3
    /// to 7 stay active.
    /// </summary>
    public int stagesToShow;
    /// <summary>
    /// Sets the right clamp in Update at (numStages - 1) * distanceBetweenStages.
    /// </summary>
    public static int numStages;
    public static List<GameObject> buttons;
    public static List<GameObject> stages;
    public static List<GameObject> cups;
    /// <summary>
    /// While true, Update calls ResituateCamera every frame; that method clears it on arrival.
    /// </summary>
    public static bool resituateCam;

    /// <summary>
    /// Set in Awake, so if several instances exist, the last one to wake is the one referenced.
    /// </summary>
    public static CameraMainMenu CameraMainMenuScript = null;
 
    private GameObject canvasObject;
    private float velocityX;
    private Touch touch;

    private bool clickLeft;
    private bool clickRight;

    private float posicionNavigator;

    private GameObject button;
    private string str;

    /// <summary>
    /// Static, so it survives menu reloads; PlaceCamera sets it from star data on a fresh start and
    /// otherwise reuses it as the unlock level.
    /// </summary>
    public static int ultimaPosicionDelTorneo;

    void Awake(){
        CameraMainMenuScript = this;
        
        // canvasObject is looked up only in tournament mode, so every use of it below sits behind
        // a levelIsTorneos check.
        if (levelIsTorneos) {
            canvasObject = GameObject.Find("Canvas/CanvasGroup");
        }
    }

    void Start() {
        stages = new List<GameObject>();
        buttons = new List<GameObject>();
        cups = new List<GameObject>();
    }

    void Update() {
        // PlaceCamera clears parametersAreLoaded, so this runs once per load.
        if (LoadParameters.parametersAreLoaded) {
            PlaceCamera();
        }

        if (InputManager.Izquierda_Menu() > 0) {
            CameraMoveLeft();
        }

        if (InputManager.Derecha_Menu() > 0) {
            CameraMoveRight();
        }

        // Only single-finger moved touches start a drag; MoveCamera reads the Mouse X axis rather
        // than the stored touch.
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                touch = Input.GetTouch(0);
                MoveCamera();
            }
        }

        // Show scenario
        ShowStages(Mathf.RoundToInt(transform.position.x / distanceBetweenStages), levelIsTorneos ? stages : cups);
       
        // Exponential decay on unscaled time, so drag inertia still fades while timeScale is 0; at
        // 60 fps each frame keeps 1 - 3/60 = 95% of the velocity.
        velocityX = Mathf.Lerp(velocityX, 0, 3f * Time.unscaledDeltaTime);

        transform.position += new Vector3(velocityX, 0, 0);

        // Both clamps also reset Y and Z to 0.
        if(transform.position.x < 0)
            transform.position = new Vector3(0, 0, 0); 

        if(transform.position.x > (numStages-1) * distanceBetweenStages)
            transform.position = new Vector3((numStages-1) * distanceBetweenStages, 0, 0); 

        // Button moves run after the drag step, so their MoveTowards result wins for this frame.
        if (clickRight) {
            MoveNext();
        }

        if (clickLeft) {
            MovePrevious();
        }

        if (resituateCam) {
            ResituateCamera();
        }

        // Runs last every frame, pulling the camera toward the nearest slot even mid-drag.
        StopCamera();
    }

    /// <summary>
    /// The window is inclusive at both ends, and the loop only visits existing indices. buttons and
    /// cups are indexed by i, so they must be at least as long as scenarios in the modes that use
    /// them.
    /// </summary>
    private void ShowStages(int pos, List<GameObject> scenarios) {
        int posIni = pos - stagesToShow;
        int posEnd = pos + stagesToShow;
        
        if (posIni < 0) 
            posIni= 0;

        if (posEnd > scenarios.Count)
            posEnd = scenarios.Count;
        
        // Example: pos 0, stagesToShow 2 and 6 scenarios activate 0 to 2 and deactivate 3 to 5.
        for (int i = 0; i < scenarios.Count; i++) {
            if (i >= posIni && i <= posEnd) { 
            
                if (levelIsTorneos) {
                    if(i == pos) 
                        buttons[i].GetComponent<Animator>().SetBool("buttonOut", true);
                    else 
                        buttons[i].GetComponent<Animator>().SetBool("buttonOut", false);    
                }
                
                if (levelIsCampeonatos) {
                    if(i == pos) 
                        cups[i].GetComponent<Animator>().SetBool("moveCup", true);
                    else 
                        cups[i].GetComponent<Animator>().SetBool("moveCup", false);    
                }
                
                scenarios[i].SetActive(true);

            } else 
                scenarios[i].SetActive(false);
        }
    }

    private void PlaceCamera() {
        int numStage = 0;

        // Reset variables
        GameManager.nivelDesbloqueoTorneo = 0;

        LoadParameters.parametersAreLoaded = false;
        LoadParameters.posicionActivada = false;
        if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato){
            int posicion = 0;
            
            // The scan keeps the last index with stars, so posicion is the furthest stage earned,
            // not the count of starred stages.
            if (levelIsTorneos && Configuracion.startGame) {
                // Check there if there are stages finished
                for (int i = 0; i < LoadParameters.numStages; i++) {
                    if (LoadParameters.numStars[i] > 0) {
                        posicion = i;
                    }
                }

                // No stars anywhere puts the camera on the first stage.
                if (posicion == 0 && LoadParameters.numStars[0] == 0) {
                    transform.position = new Vector3(0, 0, 0);
                } else if (posicion == LoadParameters.numStages-1) {
                    GameManager.nivelDesbloqueoTorneo = LoadParameters.numStages;

                    ultimaPosicionDelTorneo = LoadParameters.numStages;

                    for (int i = 0; i < LoadParameters.numStages; i++) {
                        if (LoadParameters.numStars[i] == 0) {
                            numStage = i;
                            transform.position = new Vector3(i * distanceBetweenStages, 0, 0);
                            return;
                        }
                    }

                    for (int i = 0; i < LoadParameters.numStages; i++) {
                        if (LoadParameters.numStars[i] == 1) {
                            numStage = i;
                            transform.position = new Vector3(i * distanceBetweenStages, 0, 0);
                            return;
                        }
                    }
                    for (int i = 0; i < LoadParameters.numStages; i++) {
                        if (LoadParameters.numStars[i] == 2) {
                            numStage = i;
                            transform.position = new Vector3(i * distanceBetweenStages, 0, 0);
                            return;
                        }
                    }

                    transform.position = new Vector3(0, 0, 0);
                } else {
                    // Otherwise the stage after the furthest starred one is shown and unlocked:
                    // stars [2,3,0,0] give posicion 1 and camera index 2.
                    numStage = posicion + 1;

                    GameManager.nivelDesbloqueoTorneo = numStage;
                    ultimaPosicionDelTorneo = numStage;
                    Debug.Log("1 ultimaPosicionDelTorneo: " + ultimaPosicionDelTorneo);
                    transform.position = new Vector3((posicion + 1) * distanceBetweenStages, 0, 0);
                }
            } else {
                // Returning without a fresh start restores the saved camera index and the
                // previously computed unlock level.
                Debug.Log("2 ultimaPosicionDelTorneo: " + ultimaPosicionDelTorneo);
                numStage = GameManager.posCamaraActualTorneo;
                GameManager.nivelDesbloqueoTorneo = ultimaPosicionDelTorneo;
                transform.position = new Vector3((GameManager.posCamaraActualTorneo) * distanceBetweenStages, 0, 0);
            }
        } else if (!GameManager.temporadaAcabada) {
            // Si la temporada no ha sido acabada lo llevo al que toca
            numStage = GameManager.nivelTemporada-1;
            // nivelTemporada is treated as 1-based here, as it is in ResituateCamera.
            transform.position = new Vector3((GameManager.nivelTemporada-1) * distanceBetweenStages, 0, 0);
        } else {
            // Si la temporada ha sido acabada la posicion es cero
            transform.position = new Vector3(0, 0, 0);
        }   
        Debug.Log("GameManager.nivelDesbloqueoTorneo " + GameManager.nivelDesbloqueoTorneo);
        // Passes the chosen index on to LoadParameters.
        LoadParameters.LoadParametersScript.WriteParameters(numStage);
    }

    private void MoveCamera() {
        // posX is -MouseX / Screen.width, and the next line multiplies it back by Screen.width, so
        // each frame adds -0.05 * MouseX regardless of screen size; dragging left moves the camera
        // right.
        float posX = -(Input.GetAxis("Mouse X") * 100) / Screen.width / 100;   
        velocityX += Screen.width * posX * 0.05f;
        
        // Any noticeable velocity counts as a drag and hides the tournament canvas.
        if (Mathf.Abs(velocityX) > 0.01f) {
            LoadParameters.estoyHaciendoDrag = true;
            LoadParameters.posicionActivada = false;
        }

        if (levelIsTorneos) {
            canvasObject.GetComponent<Animator>().SetBool ("showCanvas", false);
        }
    }


    private void StopCamera() {
        // Nearest slot: X 6.0 with spacing 4.5 gives 6 / 4.5 ≈ 1.33, which rounds to 1, so the
        // stop is 4.5, approached at timeToReposition units per second.
        float stopPosition = Mathf.RoundToInt(transform.position.x / distanceBetweenStages) * distanceBetweenStages;
     
        transform.position = Vector3.MoveTowards(transform.position,new Vector3(stopPosition, 0, 0), timeToReposition * Time.deltaTime);

        // Exact comparison works because MoveTowards lands exactly on the target once within one
        // step.
        if (transform.position == new Vector3(stopPosition, 0, 0)) {
            if (levelIsTorneos) {
                // Everything in this block repeats every frame while the camera rests, including
                // WriteParameters and the accept check, so SetPlay can only fire while the camera
                // is stopped on a slot.
                LoadParameters.numStage = (int)(stopPosition / distanceBetweenStages);
                LoadParameters.LoadParametersScript.WriteParameters(LoadParameters.numStage);

                canvasObject.GetComponent<Animator>().SetBool ("showCanvas", true);
                canvasObject.GetComponent<Animator>().speed = speedAnimation;

                if(GameManager.Tipo_carrera_actual == GameManager.Tipos_Carrera.Campeonato){
                    // The object path uses the 1-based stage number and differs between
                    // championship and season races.
                    str = "Stage_" + (LoadParameters.numStage + 1).ToString() + "/Parrilla/" + StartGame.terrain + "/Frontal/Button";
                } else {
                    str = "Stage_" + (LoadParameters.numStage + 1).ToString() + "/Parrilla/" + StartGame.terrain + "/frontalTemp/Button";
                }
                button = GameObject.Find(str);
                button.GetComponent<Animator>().SetBool("buttonOut", true); 

                ShowStages(LoadParameters.numStage, stages);

                if (InputManager.Aceptar() > 0) {
                    LoadParameters.LoadParametersScript.SetPlay();
                }
            }

            if (levelIsCampeonatos) {
                 LoadCampeonatos.numChampionship = (int)(stopPosition / distanceBetweenStages);
            }
            // The drag flags are cleared only after the mouse button is released; holding it keeps
            // their previous values.
            if (!Input.GetMouseButton(0)) {
                LoadParameters.estoyHaciendoDrag = false;
                LoadParameters.posicionActivada = true;
            }
        } else {
            // Any movement toward the slot marks the menu as dragging.
            LoadParameters.estoyHaciendoDrag = true;
            LoadParameters.posicionActivada = false;
        }
    }

    /// <summary>
    /// The tournament move uses nuevoDestino. The championship move steps to numChampionship + 1,
    /// and when the camera is already on the last championship it snaps back to numChampionship
    /// instead.
    /// </summary>
    private void MoveNext() {
        LoadParameters.estoyHaciendoDrag = true;
        
        if (levelIsTorneos) {
            canvasObject.GetComponent<Animator>().SetBool("showCanvas", false);

            transform.position = Vector3.MoveTowards(transform.position, nuevoDestino, TIME_CHANGE_LEFT_RIGHT * Time.deltaTime);

            if (transform.position == nuevoDestino) {
                clickRight = false;
            }  
        }

        if (levelIsCampeonatos) {
            if (transform.position == new Vector3(distanceBetweenStages * (LoadCampeonatos.numChampionships-1), 0, 0)) {
                transform.position = new Vector3(distanceBetweenStages * LoadCampeonatos.numChampionship, 0, 0);
                clickRight = false;
            } else {
                transform.position = Vector3.MoveTowards(transform.position,new Vector3(distanceBetweenStages * (LoadCampeonatos.numChampionship + 1), 0, 0), TIME_CHANGE_LEFT_RIGHT * Time.deltaTime);
            
                if (transform.position == new Vector3(distanceBetweenStages * (LoadCampeonatos.numChampionship + 1), 0, 0)) {
                    clickRight = false;
                }
            }  
        }
    }

    /// <summary>
    /// Mirrors MoveNext; the championship target is numChampionship - 1, with no last-slot special
    /// case.
    /// </summary>
    private void MovePrevious() {
        LoadParameters.estoyHaciendoDrag = true;
        
        if (levelIsTorneos) {
            canvasObject.GetComponent<Animator>().SetBool("showCanvas", false);

            transform.position = Vector3.MoveTowards(transform.position, nuevoDestino, TIME_CHANGE_LEFT_RIGHT * Time.deltaTime);

            if (transform.position == nuevoDestino) {
                clickLeft = false;
            }  
        }

        if (levelIsCampeonatos) {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(distanceBetweenStages * (LoadCampeonatos.numChampionship - 1), 0, 0), TIME_CHANGE_LEFT_RIGHT * Time.deltaTime);

            if (transform.position == new Vector3(distanceBetweenStages * (LoadCampeonatos.numChampionship - 1), 0, 0)) {
                clickLeft = false;
            }   
        }
    }

    /// <summary>
    /// Slides to the current season stage (nivelTemporada - 1) at button speed.
    /// </summary>
    public void ResituateCamera() {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3((GameManager.nivelTemporada-1) * distanceBetweenStages, 0, 0), TIME_CHANGE_LEFT_RIGHT * Time.deltaTime);

        if (transform.position == new Vector3((GameManager.nivelTemporada-1) * distanceBetweenStages, 0, 0)) {
            resituateCam = false;
        }
    }

    public void CameraMoveLeft() {
        // The bounds check here keeps nuevoDestino from pointing before the first stage (in the
        // championship menu, the first championship); CameraMoveRight does the same at the last stage.
        if (levelIsCampeonatos ? LoadCampeonatos.numChampionship <= 0 : LoadParameters.numStage <= 0)
            return;
        AudioManager.AudioM.PlayAudio("Click", 1, 1);
        clickLeft = true;
        // In championship mode this value is never read, because MovePrevious computes its own
        // target.
        nuevoDestino = new Vector3(distanceBetweenStages * (LoadParameters.numStage - 1), 0, 0);
    }

    public void CameraMoveRight() {
        // This limit uses LoadParameters.numStage in both menu modes.
        if (LoadParameters.numStage >= LoadParameters.numStages - 1)
            return;
        AudioManager.AudioM.PlayAudio("Click", 1, 1);
        clickRight = true;
        nuevoDestino = new Vector3(distanceBetweenStages * (LoadParameters.numStage + 1), 0, 0);
    }
}
