/*
 * An AppearSlot whose steps are appended one by one, each with an integer weight kept in step
 * order and added to a running total.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike{
public class Slot_Combination : AppearSlot
{
    List<int> weights = new List<int>();
    int totalWeight;

    public Slot_Combination(){}

    public void Append(AppearExeBase exeNode, int weight)
    {
        sequences.Add(exeNode);
        weights.Add(weight);
        totalWeight += weight;
    }
}

}
