/*
 * Runs a tutorial in stages counted by tutCount: sideways running (0), passing (1), the skip pass
 * (2), tackling (3), the goal kick (4) and a closing message (5). OnGUI shows a help panel, and
 * tapping it starts the stage; Update then reads touches for that stage, while FixedUpdate pushes
 * the player, teammate and enemy with forces. Every outcome sets centText and isTimer. After 1.5
 * seconds Update advances the stage only if speedMag is 0 and dontEnd is false, so failures that
 * leave the player moving, or that leave dontEnd set, repeat the stage.
 */
using UnityEngine;

public class TutPlayer : MonoBehaviour
{
    public GUISkin customSkin,buttonSkin,ftSkin;
    public GameObject finger1,finger2,finger3,spec,ball,tut1,tut2,teamMate,teamEnemy,hitEnemy;
    /// <summary>
    /// Local offset at which the ball sits on the player who carries it; enemyHold is the same
    /// offset with y flipped, for the enemy carrier.
    /// </summary>
    Vector2 ballHold = new Vector2(1.1f,1.1f);
    Vector2 enemyHold = new Vector2(1.1f,-1.1f);
    float GUIadjustX,GUIadjustY,buttonWidth,buttonHeight,enemyStep,speedDir,speedMag,tutTimer;
    Rect ftButton,botLeftButton,botRightButton,pracButton,centButton;
    string helpText,centText;
    Vector2 speed;
    Vector3 tempCamPos;
    int tutCount;
    /// <summary>
    /// dontEnd blocks the stage from advancing even when speedMag is 0, firstClick is set by the
    /// first tap on the help panel, and kick1 marks that the start of a swipe was recorded.
    /// </summary>
    bool isTutPass,isTutTackle,isTimer,isCentText,isEnemyStep,dontEnd,firstClick,kick1;
    /// <summary>
    /// Static, so it can be set from outside this class; Update checks the ball once for each time
    /// it is set, then clears it.
    /// </summary>
    public static bool isTutPracKick;
    /// <summary>
    /// Each flag remembers whether the matching Animator run bool is on, so SetBool is called only
    /// when that state changes.
    /// </summary>
    bool runOnce,teamRunOnce,enemyRunOnce;
    Animator tutAnim;
	void Start ()
	{
        kick1 = false;
        firstClick = false;
        isTutPracKick = false;
        isEnemyStep = false;
        enemyStep = 0.0f;
        dontEnd = false;
        isTutTackle = false;
        isTutPass = false;
        finger1.SetActive(false);
        finger2.SetActive(false);
        finger3.SetActive(false);       
        tutAnim = GetComponent<Animator>();        
        hitEnemy.SetActive(false);
        tut2.SetActive(false);
        isCentText = true;       
        isTimer = false;
        tutTimer = 0.0f;
        speedMag = 0.0f;
        speedDir = 0.0f;
        helpText = "\n\nWelcome to\nRUGBY WORLD\nCHAMPIONSHIP!\n\nTAP HERE to learn\nthe basic controls.";
        // For example, 1920x1080 gives a ratio of 1.78 and adj 1.19, so GUIadjustX is 1.19 and
        // GUIadjustY is 1. At 4:3, adj is 0.89 and goes to GUIadjustY instead.
        float screenRatio = (float)Screen.width / (float)Screen.height;
        float targetRatio = 1.5f;
        float adj = screenRatio / targetRatio;
        // The view width is 2 * orthographicSize * aspect, so this keeps the camera 19.25 world
        // units wide on any screen; at a ratio of 1.78 the size is about 5.41.
        Camera.main.orthographicSize = 19.25f / (2.0f * screenRatio);
        if (adj < 1)
        {
            GUIadjustY = adj;
            GUIadjustX = 1;
        }
        else
        {
            GUIadjustX = adj;
            GUIadjustY = 1;
        }
        // At 1920x1080, buttonWidth is 1920 / 1.185 / 2, about 810, and buttonHeight is 360, so
        // the centred ftButton, three heights tall, spans the full 1080 height starting at x 555.
        buttonWidth = ((Screen.width / GUIadjustX)/2.0f);
        buttonHeight = ((Screen.height * GUIadjustY)/3.0f);       
        ftButton = new Rect(1.0f * Screen.width / 2 - buttonWidth / 2, 1.0f * Screen.height / 2 -3.0f* buttonHeight / 2, buttonWidth, buttonHeight*3.0f);
        // At 1920x1080 these bottom-corner buttons fall inside the corner zones that Update reads
        // for steering in stage 0.
        botLeftButton = new Rect(0.65f * Screen.width / 6 - buttonWidth / 7, 5.25f * Screen.height / 6 - buttonHeight / 3.5f, buttonWidth / 3.5f, buttonHeight / 1.75f);
        botRightButton = new Rect(5.35f * Screen.width / 6 - buttonWidth / 7, 5.25f * Screen.height / 6 - buttonHeight / 3.5f, buttonWidth / 3.5f, buttonHeight / 1.75f);
        pracButton = new Rect(1.35f * Screen.width / 6 - buttonWidth / 3.5f, 0.85f * Screen.height / 6 - buttonHeight / 3.5f, buttonWidth / 1.75f, buttonHeight / 1.75f);
        centButton = new Rect(3.0f * Screen.width / 6 - buttonWidth / 2.5f, 3.0f * Screen.height / 6 - buttonHeight / 2.5f, buttonWidth / 1.25f, buttonHeight / 1.25f);
    }

	void Update ()
	{

        // Keeps the player on the field, with x in [-8.5, 8.25] and y in [-13.5, 13.5].
        transform.position = new Vector2(Mathf.Clamp(transform.position.x, -8.5f, 8.25f), Mathf.Clamp(transform.position.y, -13.5f, 13.5f));
        // While isTimer is set, centText stays up for 1.5 seconds; when the timer expires the
        // enemy is stopped and the stage may advance.
        if (isTimer)
        {
            tutTimer += Time.deltaTime;
            if (tutTimer > 1.5f)
            {
                isTimer = false;
                tutTimer = 0.0f;
                teamEnemy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                // speedMag 0 means the player stopped on a success, and dontEnd holds stages 3 and
                // 4 back until a tackle or a goal clears it; TutCollide and the stage 1 and 2
                // trigger failures leave speedMag at 4.5, so the same stage repeats.
                if (speedMag == 0.0f && !dontEnd)
                {
                    tutCount++;
                    if (tutCount == 1)
                    {
                        // A corner still held when stage 0 ends no longer steers: only stage 0
                        // reads the touch that ends it.
                        speedDir = 0.0f;
                        helpText = "\n\nWell done!\nNow try to pass before\ngetting tackled.\n\nTAP A PLAYER\nwho's behind you to pass.";
                        tut1.SetActive(false);
                        tut2.SetActive(true);
                        isCentText = true;                       
                        transform.position = new Vector2(0.0f, 5.0f);
                    }
                    else if (tutCount == 2)
                    {
                        isTutPass = false;
                        helpText = "\n\nYou can also\nskip players out.\n\nTAP on the OUTER\nplayer, then score!";
                        hitEnemy.SetActive(true);
                        isCentText = true;
                        // The marker and ball go back onto the player, which undoes the stage 1
                        // pass; the teammate is placed at local (5, -1).
                        spec.transform.parent = transform;
                        spec.transform.localPosition = new Vector2(0.0f, 0.0f);
                        ball.transform.parent = transform;
                        ball.transform.localPosition = ballHold;
                        teamMate.transform.localPosition = new Vector2(5.0f, -1.0f);
                        transform.position = new Vector2(0.0f, 5.0f);
                    }
                    else if (tutCount == 3)
                    {
                        isTutPass = false;
                        helpText = "\n\nLet's try to make a tackle.\n\nIf the dotted circle is RED,\nTAP ANYWHERE\nto attempt a tackle.\nTIMING is key here.";
                        teamMate.SetActive(false);
                        hitEnemy.SetActive(false);
                        spec.transform.parent = transform;
                        spec.transform.localPosition = new Vector2(0.0f, 0.0f);
                        // The enemy now carries the ball. The Too soon and Too late resets leave
                        // speedMag at 0, so dontEnd is what keeps them from advancing the stage.
                        ball.transform.parent = teamEnemy.transform;
                        ball.transform.localPosition = enemyHold;
                        dontEnd = true;
                        isCentText = true;
                        transform.position = new Vector2(-1.0f, 5.0f);
                    }
                    else if (tutCount == 4)
                    {
                        isTutPass = false;
                        helpText = "\n\nLastly,\nlet's kick at goal.\n\nSWIPE BETWEEN\nTHE POSTS\nto kick.";
                        // speedMag is zeroed so only sideways force can act, and dontEnd waits for
                        // the SUCCESS branch of the kick check.
                        ball.GetComponentInChildren<SpriteRenderer>().sortingOrder = 4;
                        speedMag = 0.0f;
                        tut2.SetActive(false);
                        spec.SetActive(false);
                        ball.transform.parent = transform;
                        ball.transform.localPosition = ballHold;
                        dontEnd = true;
                        isCentText = true;
                        transform.position = new Vector2(-3.5f, 6.0f);
                        finger3.SetActive(true);
                    }
                    else if (tutCount >= 5)
                    {
                        isTutPass = false;
                        helpText = "\n\nCongratulations!\nYou are ready.\n\nUse PRACTICE MODE\nto tune your skills\nbefore playing matches.";
                        ball.SetActive(false);
                        isCentText = true;
                    }
                }
            }
        }
        // The camera eases on y only, toward 3 units above the player, covering a deltaTime share
        // of the gap each frame.
        tempCamPos = Camera.main.transform.position;
        tempCamPos.y = transform.position.y + 3.0f;
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, tempCamPos, Time.deltaTime);
        // x is the sideways steer and y the forward push; FixedUpdate applies the pair as a force.
        speed = new Vector2(speedDir, speedMag);
        // Stage 0: after the panel has been tapped once, holding anywhere hides it and starts the
        // run, and holding in a bottom corner steers.
        if (tutCount == 0)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                // Touch y counts from the bottom and GUI y from the top, so guiPos.y above 3/4 of
                // the height is the bottom quarter of the screen.
                Vector2 guiPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
                if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                {                       
                    if (isCentText && firstClick)
                    {
                        speedMag = 4.5f;
                        isTimer = false;
                        tutTimer = 0.0f;
                        isCentText = false;
                    }
                    // The bottom-right quarter steers +5 and the bottom-left -5; a touch elsewhere
                    // keeps the last value until the touch ends.
                    if (guiPos.x > 3 * Screen.width / 4 && guiPos.y > 3 * Screen.height / 4)
                    {
                        speedDir = 5.0f;
                    }
                    else if (guiPos.x < Screen.width / 4 && guiPos.y > 3 * Screen.height / 4)
                    {
                        speedDir = -5.0f;
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    speedDir = 0.0f;
                }
            }
        }
        else if (tutCount == 1 || tutCount == 2)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                Ray ray = Camera.main.ScreenPointToRay (touch.position);
                RaycastHit hitInfo;
                if (Physics.Raycast (ray, out hitInfo) && hitInfo.collider.gameObject.transform.GetComponent<Collider>().tag == "hitPlayer" && !isTimer)
                {
                    if (transform.position.y >= teamMate.transform.position.y)
                    {
                        spec.transform.parent = teamMate.transform;
                        spec.transform.localPosition = new Vector2(0.0f, 0.0f);
                        isTutPass = true;
                    }
                }
            }
        }
        else if (tutCount == 3 && !isTimer && !isCentText)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    spec.GetComponent<Renderer>().material.color = Color.black;
                    isTutTackle = true;
                }
            }
        }
        else if (tutCount == 4 && !isTimer && !isCentText)
        {
            if (runOnce)
            {
                tutAnim.SetBool("isTutRun", false);
                runOnce = false;
            }
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                // The swipe's start and end become TutBall's two world points for the kick. kick1
                // makes an end count only after a start seen in this stage, and the panel tap also
                // clears it.
                if (touch.phase == TouchPhase.Began)
                {
                    ball.GetComponent<TutBall>().kickTut1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    kick1 = true;
                }
                if (touch.phase == TouchPhase.Ended && kick1)
                {
                    ball.GetComponent<TutBall>().kickTut2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    ball.GetComponent<TutBall>().isTutKick = true;
                    kick1 = false;
                    finger3.SetActive(false);
                }  
            }
        }
        // During a tackle attempt the player slides toward (0.5, 6). When the enemy comes within
        // local y -0.5, enemyStep gets 150 once, and FixedUpdate spends it as one sideways push;
        // if the enemy then reaches local y -2 or x 1.3 before the trigger ends the attempt, it
        // counts as too soon and both players reset.
        if (isTutTackle)
        {
            transform.position = Vector2.Lerp(transform.position, new Vector2(0.5f, 6.0f), Time.deltaTime * 4);
            if (teamEnemy.transform.localPosition.y >= -0.5f && !isEnemyStep)
            {
                enemyStep = 150.0f;
                isEnemyStep = true;
            }
            if (isEnemyStep)
            {
                if (teamEnemy.transform.localPosition.y <= -2.0f || teamEnemy.transform.localPosition.x >= 1.3f)
                {
                    centText = "Too soon";
                    spec.GetComponent<Renderer>().material.color = Color.white;
                    isTimer = true;
                    isTutTackle = false;
                    teamEnemy.transform.localPosition = new Vector2(0.0f, 2.0f);
                    transform.position = new Vector2(-1.0f, 5.0f);
                    isEnemyStep = false;
                }
            }
        }
        // A ball at y 12.1 or more, with x in [-1.2, 1.6], counts as through the posts and clears
        // dontEnd; otherwise the ball goes back beside the player for another swipe.
        if (isTutPracKick)
        {            
            if (ball.transform.position.y >= 12.1f && ball.transform.position.x <= 1.6f && ball.transform.position.x >= -1.2f)
            {
                centText = "SUCCESS!";
                dontEnd = false;
                isTimer = true;
            }
            else
            {
                ball.transform.position = new Vector2(transform.position.x + 0.2f, transform.position.y + 0.2f);
                centText = "Swipe through posts";
                isTimer = true;
                finger3.SetActive(true);
            }
            isTutPracKick = false;
        }
        // During a pass the ball eases toward the teammate. Once the teammate's local y reaches
        // -0.5 the ball is reparented and settles at ballHold, and at local y 3 the try finishes
        // the stage by zeroing speedMag.
        if (isTutPass)
        {
            finger1.SetActive(false);
            finger2.SetActive(false);
            ball.transform.position = Vector2.Lerp(ball.transform.position, new Vector2(teamMate.transform.position.x + 0.2f, teamMate.transform.position.y + 0.2f), Time.deltaTime * 7);
            if (teamMate.transform.localPosition.y >= -0.5f)
            {                
                ball.transform.parent = teamMate.transform;
                ball.transform.localPosition = Vector2.Lerp(ball.transform.localPosition, ballHold, Time.deltaTime);
            }
            if (teamMate.transform.localPosition.y >= 3.0f)
            {
                centText = "TRY!";
                isTimer = true;
                speedMag = 0.0f;
                if (teamRunOnce)
                {
                    teamMate.GetComponent<Animator>().SetBool("isTutRun", false);
                    teamRunOnce = false;
                }
            }
        }
        // Stage 3 also fails when the enemy runs past local y -3.75 before any tackle; dontEnd,
        // set when the stage began, keeps this from advancing.
        if (tutCount == 3)
        {
            if (runOnce)
            {
                tutAnim.SetBool("isTutRun", false);
                runOnce = false;
            }
            if (teamEnemy.transform.localPosition.y <= -3.75f)
            {
                centText = "Too late";
                spec.GetComponent<Renderer>().material.color = Color.white;
                isTimer = true;
                isTutTackle = false;
                teamEnemy.transform.localPosition = new Vector2(0.0f, 2.0f);
                transform.position = new Vector2(-1.0f, 5.0f);
            }
        }
    }

    void FixedUpdate()
    {
        // With no pass in play the player receives the speed force; during a pass the teammate
        // receives it instead, plus 1 extra forward.
        if (!isTutPass)
        {
            GetComponent<Rigidbody2D>().AddForce(speed);
            if (!runOnce && !isTimer)
            {
                tutAnim.SetBool("isTutRun", true);
                runOnce = true;
            } 
        }
        else if (runOnce)
        {
            tutAnim.SetBool("isTutRun", false);
            runOnce = false;
        }
        if (isTutPass)
        {
            teamMate.GetComponent<Rigidbody2D>().AddForce(speed + new Vector2(0.0f, 1.0f));
            if(!teamRunOnce && !isTimer)
            {
                teamMate.GetComponent<Animator>().SetBool("isTutRun", true);
                teamRunOnce = true;
            }
        }
        else if (teamRunOnce)
        {
            teamMate.GetComponent<Animator>().SetBool("isTutRun", false);
            teamRunOnce = false;
        }
        // The enemy moves only in stage 3 while play is live; enemyStep is zeroed after it is
        // used, so the 150 push set in Update lands once.
        if (tutCount == 3 && !isTimer && !isCentText)
        {
            teamEnemy.GetComponent<Rigidbody2D>().AddForce(new Vector2(enemyStep, -3.0f));
            enemyStep = 0.0f;
            if (!enemyRunOnce)
            {
                teamEnemy.GetComponent<Animator>().SetBool("isEnemyRunning", true);
                enemyRunOnce = true;
            }
        }
        else if (enemyRunOnce)
        {
            teamEnemy.GetComponent<Animator>().SetBool("isEnemyRunning", false);
            enemyRunOnce = false;
        }
    }
   
    void OnGUI()
    {
        GUI.skin = buttonSkin;
        // These are drawn only as the two hold buttons; movement comes from the corner check in
        // Update, so their click branches are empty.
        if (tutCount == 0 && firstClick)
        {           
            if (GUI.Button(botLeftButton, string.Empty))
            {
            }
            if (GUI.Button(botRightButton, string.Empty))
            {
            }
        }
        // The first tap on the panel only swaps in the movement instructions. Later taps start the
        // stage: they show the pointing hint for stages 1 and 2, set forward speed 4.5 for stages
        // up to 2, and clear the timer.
        if (isCentText)
        {
            GUI.skin = ftSkin;
            // At 1920x1080 the panel font is 0.04 * 1920 / 1.185, about 64.8, which truncates to
            // 64.
            GUI.skin.button.fontSize = (int)(0.04f * Screen.width / GUIadjustX);
            if (GUI.Button(ftButton, helpText))
            {
                if (!firstClick)
                {
                    helpText = "\n\nPRESS and HOLD\nthe RED BUTTONS\nto MOVE sideways.\n\nTry this now to run\nbetween the flags.";
                }
                else
                {
                    if (tutCount == 1)
                    {
                        finger1.SetActive(true);
                    }
                    else if (tutCount == 2)
                    {
                        finger2.SetActive(true);
                    }
                    else if (tutCount == 4)
                    {
                        kick1 = false;
                    }
                    if(tutCount <= 2)
                    {
                        speedMag = 4.5f;
                    }
                    isCentText = false;
                    isTimer = false;
                    tutTimer = 0.0f;
                }
                // Past the last stage, a tap goes back to the menu through AutoFade.
                if (tutCount >= 5)
                {
                    Menu.isTutMenu = false;
                    Menu.isMenu = true;
                    AutoFade.inst.LoadLevel("menu", 0.75f, 0.5f, Color.black);
                }
                firstClick = true;
            } 
        }
        else
        {
            // With the panel hidden, a SKIP button is always shown, and the outcome text stays in
            // the centre box until the 1.5-second timer ends.
            GUI.skin = customSkin;
            GUI.skin.button.fontSize = (int)(0.0275f * Screen.width / GUIadjustX);
            GUI.skin.box.fontSize = (int)(0.035f * Screen.width / GUIadjustX);
            GUI.skin.label.fontSize = (int)(0.04f * Screen.width / GUIadjustX);
            if (GUI.Button(pracButton, "SKIP"))
            {
                Menu.isMenu = true;
                AutoFade.inst.LoadLevel("menu", 0.75f, 0.5f, Color.black);
            }
            if (isTimer)
            {
                GUI.Box(centButton, centText);
            }
        }

    }

    /// <summary>
    /// Sends the player back to (0, -12) with a message; speedMag is left as it is, so a running
    /// player repeats the stage when the timer ends.
    /// </summary>
    public void TutCollide()
    {
        centText = "Run between flags";
        isTimer = true;
        transform.position = new Vector2(0.0f,-12.0f);
    }

    /// <summary>
    /// Stops the player and the run animation; with speedMag at 0, the stage advances when the
    /// 1.5-second message ends, unless dontEnd is set.
    /// </summary>
    public void TutTry()
    {
        centText = "TRY!";
        isTimer = true;
        speedMag = 0.0f;
        if (runOnce)
        {
            tutAnim.SetBool("isTutRun", false);
            runOnce = false;
        }
    }

    /// <summary>
    /// An enemy trigger touched while no pass is in play fails stages 1 and 2 and sets the player
    /// back to (0, 2.5). In stage 3 any enemy contact is the tackle: the ball comes to the player,
    /// and speedMag and dontEnd are both cleared so the stage can advance.
    /// </summary>
    void OnTriggerEnter2D(Collider2D playCollider)
    {
        string play = playCollider.gameObject.tag;
        if (!isTutPass && play == "teamEnemy")
        {
            if (tutCount == 1)
            {
                centText = "Tap other player\njust before tackle";
                isTimer = true; 
                transform.position = new Vector2(0.0f, 2.5f);
            }
            else if (tutCount == 2)
            {
                centText = "Tap outer player";
                isTimer = true;
                transform.position = new Vector2(0.0f, 2.5f);
            }
        }
        if (tutCount == 3 && play == "teamEnemy")
        {
            centText = "NICE!";
            SoundEffectsHelper.Instance.MakeHitSound();
            playCollider.GetComponent<Animator>().SetTrigger("enemy_tackle");
            ball.transform.parent = transform;
            ball.transform.localPosition = ballHold;
            speedMag = 0.0f;
            isTutTackle = false;
            dontEnd = false;
            isTimer = true;
        }
    }
}
