/*
 * Keeps a second saved counter that drifts randomly each second and grows by the shared static
 * step on each UpdateText call. PlusStep raises the step multiplier by one when ShowAds reports a
 * finished rewarded video. PlusStep also disables the step button until the 60-second timer in
 * Update re-enables it. RandomGrowing reads step to speed up its own counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SubsButton : MonoBehaviour
{
    public static int step = 1;
    public Text text_count;
    int count;
    private float time;
    int rand_int;
    public GameObject moving_numbers;
    Animation moving_up;
    Text moving_text;
    public GameObject step_button;
    private float step_time;
    public Color disabled_color;
    public Color standat_color;

    void Start()
    {
        // Zero means no saved step, so the static default of 1 is kept.
        if (PlayerPrefs.GetInt("Step") != 0)
        {
            step = PlayerPrefs.GetInt("Step");
        }
        count = PlayerPrefs.GetInt("PewCount");
        if (count == 0)
        {
            count = 70500000;
            PlayerPrefs.SetInt("PewCount", count);
        }
        text_count.text = count.ToString();
        moving_up = moving_numbers.GetComponent<Animation>();
        moving_text = moving_numbers.GetComponent<Text>();
        step_button.transform.GetChild(0).gameObject.GetComponent<Text>().text = "x" + step.ToString();
    }

    void Update()
    {
        step_time += Time.deltaTime;
        // This timer runs all the time and does not restart on a press, so the button can come
        // back anywhere from just after to 60 seconds after being disabled.
        if (step_time > 60)
        {
            step_time = 0;
            step_button.GetComponent<Button>().enabled = true;
            step_button.GetComponent<Image>().color = standat_color;
        }
        
        time += Time.deltaTime;
        if (time > 1)
        {
            
            // The count is saved before this tick's change is added, so the stored value lags the
            // shown count by one tick; UpdateText additions are saved only here.
            PlayerPrefs.SetInt("PewCount", count);
            time = 0;
            rand_int = Random.Range(-5, 10);
            count += rand_int;
            text_count.text = count.ToString();
            moving_up.Play();

            if (moving_up.isPlaying)
            {
                if (rand_int > 0)
                    moving_text.text = "+" + rand_int.ToString() + " ";
            }
        }
        
    }
    public void UpdateText()
    {
        count += step;
        text_count.text = count.ToString();
        moving_up.Play();

        if (moving_up.isPlaying)
        {
            moving_text.text = "+" + step.ToString() + " ";
        }
    }
    public void PlusStep()
    {
        step_button.GetComponent<Image>().color = disabled_color;
        step_button.GetComponent<Button>().enabled = false;
        step++;
        step_button.transform.GetChild(0).gameObject.GetComponent<Text>().text = "x" + step.ToString();
        PlayerPrefs.SetInt("Step", step);
    }
    public void ShowAds()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => { if (result == ShowResult.Finished) PlusStep(); } });
        }
    }
}
