using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{

    public Button TestLevel;
    // Start is called before the first frame update
    void Start()
    {
       //there is an onClick variable in the button component.
       //grabbing the onClick variable and getting the UnityEvent to connect to the function below "LoadTestLevel"
       TestLevel.onClick.AddListener(LoadTestLevel);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

        public void LoadTestLevel()
        {
            // The level scene has to be in the build settings.
            SceneManager.LoadScene("TestLevel");
        }
}
