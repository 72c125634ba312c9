using UnityEngine;
using UnityEngine.UI;

public class MulcarScipt : MonoBehaviour
{
    void Start()
    {
        // Path is searched from the scene root by this object's name, so duplicate names may hit
        // another car's label.
        GameObject.Find(gameObject.name + ("/Canvas/Name/Text")).GetComponent<Text>().text = gameObject.GetComponent<PhotonView>().owner.ToString();
    }
        
    void Update()
    {
                
    }
}
