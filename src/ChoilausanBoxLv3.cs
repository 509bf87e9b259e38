/*
 * Empty component: Start and Update have no bodies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChoilausanBoxLv3 : MonoBehaviour
{
    private void Start()
    {

    }
    private void Update()
    {

    }

}
