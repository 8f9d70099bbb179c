/*
 * Static access to a single scene instance holding a FIFO queue of spawn instructions. Every
 * static method goes through the instance set in Awake, so they work only while a SpawnQueue
 * exists. OnDestroy clears that reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnQueue : MonoBehaviour
{
    private static SpawnQueue instance;
    private Queue<SpawnInstruction> instructions;

    private void Awake()
    {
        instructions = new Queue<SpawnInstruction>();
        instance = this;
    }

    public static void push(SpawnInstruction _instruction)
    {
        instance.instructions.Enqueue(_instruction);
    }

    public static bool hasNext()
    {
        return instance.instructions.Count > 0;
    }

    public static SpawnInstruction getNext()
    {
        // Dequeue throws on an empty queue, so callers check hasNext first.
        return instance.instructions.Dequeue();
    }

    public static void Clear()
    {
        instance.instructions.Clear();
    }

    void OnDestroy()
    {
        instance = null;
    }
}
