/*
 * Collects the GameObjects of a transform's direct children, not deeper descendants.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameObjectTools {
    
    public static GameObject[] getFirstLevelChildren(Transform _parent) {
        int childCount = _parent.childCount;
        
        // A transform with no children gets an empty array, never null.
        if(childCount < 1) {
            return new GameObject[] { };
        }

        List<GameObject> children = new List<GameObject>();

        foreach(Transform t in _parent) {
            // Enumerating a Transform yields its direct children; this skips the parent itself.
            if(t == _parent) {
                continue;
            } else {
                children.Add(t.gameObject);
            }
        }

        return children.ToArray();
    }

}
