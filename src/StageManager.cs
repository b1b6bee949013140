using UnityEngine;

public class StageManager : MonoBehaviour
{
    bool CourseSwitch1;
    bool CourseSwitch2;
    bool CourseSwitch3;
    public GameObject Exsit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Switches never turn back off, so once all three are set the exit stays hidden.
        if (CourseSwitch1 == true && CourseSwitch2 == true && CourseSwitch3 == true)
        {
            Exsit.SetActive(false);
        }
    }

    public void SwitchTrue1()
    {
        CourseSwitch1 = true;
    }

    public void SwitchTrue2()
    {
        CourseSwitch2 = true;
    }

    public void SwitchTrue3()
    {
        CourseSwitch3 = true;
    }
}
