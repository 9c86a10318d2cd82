/*
 * Moves the player upward at a speed that grows every frame, turns it with torque on each click,
 * and handles its trigger hits. A "score" trigger raises the shared score, shows it through
 * MyGameController, and every second such hit spawns a new obstacle above the current topmost one.
 * A "failure" trigger stores the score as the high score if it beats the saved one, then shows the
 * game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
    public static float speedBonus;
    private float currentMoveSpeed=0.7f;
    public Rigidbody2D mybody;
    private int taps ;
    public static int scoreCount = 0;
    private int direction=1;
    private int i = 1;
    private int gates=0;

    public GameObject u2;
    public GameObject u3;
    public GameObject u4;
    public GameObject u5;
    public GameObject u6;
    public GameObject u7;
    private GameObject top;
    private GameObject target;

    void Start()
    {
        speedBonus = 0f ;
        mybody = gameObject.GetComponent<Rigidbody2D>();
        top = GameObject.Find("top");
    }
    
    void Update()
    {
        // The bonus grows by a fixed step per frame rather than per second, so after 1000 frames
        // it is 0.3.
        speedBonus += 0.0003f;
        MoveY();
        Spin();
    }

    void MoveY()
    {
        // Base 0.7 plus bonus; at speedBonus = 0.3, the player climbs 1.0 units per second.
        Vector3 position = gameObject.transform.localPosition;
        position.y = position.y+ ((currentMoveSpeed+speedBonus)*Time.deltaTime);
        gameObject.transform.localPosition = position;
    }

    void Spin()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Direction starts at 1 and flips on every tap. Tap one applies -65, tap two +130 and
            // tap three -130, alternating after that.
            taps++;
            direction *= -1;
            if (taps == 1)
            {
                mybody.AddTorque(-65.0f);
            }
            else
            {
                mybody.AddTorque(direction*130);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "score")
        {
            // Gates counts score hits, and every second hit spawns one obstacle and resets the
            // count.
            gates = gates + 1;
            if (gates >= 2)
            {
                CUnit();
                gates = 0;
            }
            scoreCount = scoreCount + 1;
            // The score never goes above 1308.
            if (scoreCount >= 1308)
            {
                scoreCount = 1308;
            }
            // Deactivating the trigger keeps it from scoring again.
            other.gameObject.SetActive(false);
            MyGameController.Instance.SetScore(scoreCount);
        }
        if (other.tag == "failure")
        {
            // GetInt returns 0 when no high score is stored.
            if (scoreCount > PlayerPrefs.GetInt(GamePreference.highScore))
            {
                PlayerPrefs.SetInt(GamePreference.highScore, scoreCount);
            }
            MyGameController.Instance.ShowGameOver(scoreCount);
        }
    }
    public void CUnit()
    {
        // A score of 10 or less always spawns u7. Above that, the spawn is one of u2 to u6, since
        // the integer Range excludes its upper bound.
        if (scoreCount <= 10)//难度
        {
            target = u7;
        }
        else
        {
            i = Random.Range(2, 7);//2-6
            if (i == 2)
            {
                target = u2;
            }
            if (i == 3)
            {
                target = u3;
            }
            if (i == 4)
            {
                target = u4;
            }
            if (i == 5)
            {
                target = u5;
            }
            if (i == 6)
            {
                target = u6;
            }
        }
        // The new object goes 1.8 to 4.1 units above the previous top, at x of -1 or 0 because the
        // integer Range excludes 1. It then becomes top, so the next spawn stacks above it.
        float y = Random.Range(1.8f, 4.1f);
        GameObject obj = Instantiate(target);
        obj.transform.position = new Vector2(Random.Range(-1, 1), top.transform.position.y + y);
        top = obj;
    }
}
