/*
 * Empty MonoBehaviour whose Start and Update contain no code.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour
{
    #region Variables
    #endregion
    #region Methods
    void Start()
    {
    }
    void Update()
    {
    }
    #endregion
}
