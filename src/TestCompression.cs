using System.IO.Compression;
using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it does nothing per frame beyond Unity's call overhead.
/// </summary>
public class TestCompression : MonoBehaviour
{
    /// <summary>
    /// Start and Update have no body, so removing them changes no behaviour.
    /// </summary>
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
