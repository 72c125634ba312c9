using UnityEngine;
using UnityEngine.UI;

public class MulcarScipt : MonoBehaviour
{
    void Start()
    {
        // The label is found under this car, so cars with the same name each get their own.
        transform.Find("Canvas/Name/Text").GetComponent<Text>().text = gameObject.GetComponent<PhotonView>().owner.ToString();
    }
        
    void Update()
    {
                
    }
}
