/*
 * Exposes the most recently awakened instance through inst, together with a list of draggable
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestDragList : MonoBehaviour
{
    public static TestDragList inst;
    
    public List<TestDrag> Objects = new List<TestDrag>();

    private void Awake()
    {
        inst = this;
    }


  
}
