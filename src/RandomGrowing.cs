/*
 * Keeps a saved counter that drifts upward by random amounts and ticks faster as SubsButton.step
 * grows. Each gain is shown through a floating text animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomGrowing : MonoBehaviour
{
    public Text text_count;
    int count;
    private float time = 0.5f;
    private float delta = 1;
    int rand_int;
    public GameObject moving_numbers;
    Animation moving_up;
    Text moving_text;

    void Start()
    {
        count = PlayerPrefs.GetInt("TCount");
        // A stored 0 is treated as no save yet, so the starting value is written back.
        if (count == 0)
        {
            count = 70523600;
            PlayerPrefs.SetInt("TCount", count);
        }
        text_count.text = count.ToString();
        moving_up = moving_numbers.GetComponent<Animation>();
        moving_text = moving_numbers.GetComponent<Text>();
    }

    void Update()
    {
        // The tick interval is step to the power of minus one quarter: step 1 gives 1 second, and
        // step 16 gives 0.5 seconds.
        delta = 1 / Mathf.Sqrt(Mathf.Sqrt(SubsButton.step));
        time += Time.deltaTime;
        if (time > delta)
        {
            time = 0;
            rand_int = Random.Range(-5, 30);
            count += rand_int;
            text_count.text = count.ToString();
            moving_up.Play();

            if (moving_up.isPlaying)
            {
                if(rand_int > 0)
                    moving_text.text = "+" + rand_int.ToString() + " ";
            }
            PlayerPrefs.SetInt("TCount", count);
        }
    }
}
