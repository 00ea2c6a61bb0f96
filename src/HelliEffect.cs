using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour {

    public List<Component> components;
	// Use this for initialization
	void Start () {
        // Collects every sibling component except this one.
        components = new List<Component>();
        Component[] temp = GetComponents<Component>();
        foreach (Component c in temp) {
            if (c != this) {
                components.Add(c);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("return"))
        {
            foreach (Component c in components)
            {
                // Skips Transform, which cannot be disabled.
                if (c.GetType() == typeof(Transform))
                {
                    Debug.Log("Transform is here");
                    continue;
                }
                // GetComponent returns the first MonoBehaviour on the object, not c itself, so
                // every pass disables that same script. If this script comes first, it disables
                // itself.
                MonoBehaviour temp = (MonoBehaviour)c.GetComponent<MonoBehaviour>();
                temp.enabled = false;
                Debug.Log(temp.GetComponent<MonoBehaviour>().name);
             }
        }
	}
}
