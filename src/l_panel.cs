/*
 * Drives one left-side panel. Each unpaused frame it sinks and grows at a rate set by the
 * Manager's level, and growing past scale 1 ends the game. Only the panel named as the manager's
 * target can be dragged, and only sideways. After release it is judged by x: left of -0.2 it
 * scores, leaves a star effect and is destroyed; right of 0.2 it is destroyed and ends the game.
 */
using UnityEngine;

public class l_panel : MonoBehaviour {

    Vector2 pos;//今の位置を記録
    Vector2 scl;
    private float destroy_pos = -2f;
    private float good_pos = -0.2f;
    private float bad_pos = 0.2f;
    Manager manager;

    bool is_view = false;
    bool is_destroy = false;
    bool is_left_panel = true;

    string ps_name = "L_StarPS";

    float level_value;
    float panel_view_pos;
    Vector3 screenPoint;
    Vector3 offset;

    bool is_target_panel = false;
    bool isCheckTarget = false;
    bool is_move = true;
	// Use this for initialization
	void Start () {
        // Needs a scene object named GameManager carrying a Manager.
        manager = GameObject.Find("GameManager").GetComponent<Manager>();
    }
	
	// Update is called once per frame
	void Update () {

        // A time scale of 0 is treated as paused: no motion, judging or dragging.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (this.name == manager.target_obj_name)
        {
            // Latched: the panel stays draggable even after the manager's target name changes.
            is_target_panel = true;
        }

        // レベルに合わせて速度を設定
        if (manager.level == 1)
        {
            // Levels 1 to 9 give rates 0.25 to 0.65 in steps of 0.05; any other level gets 0.70.
            level_value = 0.25f;
            panel_view_pos = 5.5f;
        }
        else if (manager.level == 2)
        {

            level_value = 0.30f;
            panel_view_pos = 5.5f;
        }
        else if (manager.level == 3)
        {

            level_value = 0.35f;
            panel_view_pos = 6.0f;
        }
        else if (manager.level == 4)
        {

            level_value = 0.40f;
            panel_view_pos = 6.5f;
        }
        else if (manager.level == 5)
        {

            level_value = 0.45f;
            panel_view_pos = 7.0f;
        }
        else if (manager.level == 6)
        {

            level_value = 0.50f;
            panel_view_pos = 7.5f;
        }
        else if (manager.level == 7)
        {

            level_value = 0.55f;
            panel_view_pos = 8.0f;
        }
        else if (manager.level == 8)
        {

            level_value = 0.60f;
            panel_view_pos = 8.5f;
        }
        else if (manager.level == 9)
        {

            level_value = 0.65f;
            panel_view_pos = 9.0f;
        }
        else
        {

            level_value = 0.70f;
            panel_view_pos = 10f;
        }
        panel_view_pos = panel_view_pos + 1.0f;

        pos = transform.position;
        scl = transform.localScale;
        if (is_move)
        {
            // At rate 0.25 the panel sinks 0.0125 units and grows 0.05 in scale per second, so
            // from scale 0.5 it hits the limit in 10 seconds.
            pos.y = pos.y - (Time.deltaTime * 0.05f * level_value);
            transform.position = pos;
            scl.x = scl.x + (Time.deltaTime * 0.2f * level_value);
            scl.y = scl.y + (Time.deltaTime * 0.2f * level_value);
            transform.localScale = scl;

        }
        if (is_destroy)
        {
            pos.x = pos.x - (Time.deltaTime * 5f);
            transform.position = pos;

        }
        if (!is_view)
        {
            is_view = true;
            Animator anim = GetComponent<Animator>();
            anim.SetBool("IS_VIEW", true);
        }

        if (scl.x > 1.0f)
        {
            // Motion stops but the scale stays above 1, so procGameOver runs again on each later
            // unpaused frame.
            is_move = false;
            manager.procGameOver();
        }

        // Cleared on press and set on release, so a held panel is never judged; one released
        // between -0.2 and 0.2 is rechecked every frame without result.
        if (isCheckTarget)
        {

            // 左パネルの場合
            if (is_left_panel)
            {
                if (pos.x < good_pos)
                {
                    manager.setTargetPanel(this.name);
                    GameObject star = (GameObject)Instantiate(Resources.Load("Prefabs/" + ps_name));
                    // A panel at x = -1.5 gets its star just below it; at x = -2.5 the star goes
                    // one unit further left, to -3.5.
                    if (pos.x > destroy_pos)
                    {
                        star.transform.position = new Vector2(pos.x, pos.y - 0.2f);
                    }
                    else
                    {
                        star.transform.position = new Vector2(pos.x - 1.0f, pos.y - 0.2f);
                    }
                    Destroy(gameObject);
                }
                else if (pos.x > bad_pos)
                {
                    Destroy(gameObject);
                    manager.procGameOver();
                }
            }
            else if (pos.x > good_pos)
            {
                manager.setTargetPanel(this.name);
                GameObject star = (GameObject)Instantiate(Resources.Load("Prefabs/" + ps_name));
                if (pos.x > destroy_pos)
                {
                    star.transform.position = new Vector2(pos.x, pos.y - 0.2f);
                }
                else
                {
                    star.transform.position = new Vector2(pos.x + 1.0f, pos.y - 0.2f);
                }
                Destroy(gameObject);
            }
            else if (pos.x < bad_pos)
            {
                Destroy(gameObject);
                manager.procGameOver();
            }
        }

    }


    void OnMouseDown()
    {
        Debug.LogError("OnMouseDown");
        if (Time.timeScale == 0)
        {
            return;
        }
        isCheckTarget = false;

        if (is_target_panel)
        {
            // Records the panel's screen depth and its world offset from the pointer, so the drag
            // keeps the grab point instead of snapping to the finger.
            screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }

    void OnMouseDrag()
    {

        if (Time.timeScale == 0)
        {
            return;
        }

        if (is_target_panel)
        {

            var tapPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            var mousePosInWorldCoordinates = Camera.main.ScreenToWorldPoint(tapPoint) + offset;
            // Height is the one the last Update set, so dragging only changes x while sinking
            // continues.
            mousePosInWorldCoordinates.y = pos.y;
            transform.position = mousePosInWorldCoordinates;
        }

    }

    void OnMouseUp()
    {
        Debug.LogError("OnMouseUp");
        // Set for every panel on release, so non-target panels are judged by x as well.
        isCheckTarget = true;
    }

}
