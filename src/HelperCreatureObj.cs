/*
 * Unity component that attaches a HelperCreature data object to a scene object.
 */
using UnityEngine;

public class HelperCreatureObj : MonoBehaviour {

    public HelperCreature creature { get; set; }

    public HelperCreatureObj()
    {
        
    }
}
