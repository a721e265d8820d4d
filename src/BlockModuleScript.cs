using UnityEngine;

public class BlockModuleScript : MonoBehaviour
{
    GameObject train;
    private float deletePositionOffset = 50.0f; // Deletes block if behind train position

    // Start is called before the first frame update
    void Start()
    {
        train = GameObject.Find("Train");
    }

    // Update is called once per frame
    void Update()
    {
        // Assumes the train moves toward +z; a block at z=100 goes once the train passes z=150.
        if (train.transform.position.z > transform.position.z + deletePositionOffset)
        {
            Destroy(this.gameObject);
        }
    }



}
