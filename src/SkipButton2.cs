using UnityEngine;
using UnityEngine.SceneManagement;
using Fungus;

public class SkipButton2 : MonoBehaviour
{
    public Flowchart flowchart;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PressSkip2()
    {  
        // Hides the button, then stops every running block so that Explain2 runs alone. The block
        // name must match the flowchart.
        gameObject.SetActive(false);

        //Flowchartに対して、Explain2ブロックを実行するように命令する。
        flowchart.StopAllBlocks();
        flowchart.ExecuteBlock("Explain2");
    }
}
