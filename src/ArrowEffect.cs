/*
 * ButtonEffect's pulse under another name, with nothing added.
 */
using UnityEngine;

public class ArrowEffect : ButtonEffect {
}
