using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour {

    public List<Component> components;
	// Use this for initialization
	void Start () {
        // Collects every sibling component except this one.
        components = new List<Component>();
        foreach (Component c in GetComponents<Component>()) {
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
                // Turns off each script; other components, such as a Rigidbody, are skipped.
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null)
                {
                    continue;
                }
                script.enabled = false;
                Debug.Log(script.name);
             }
        }
	}
}
