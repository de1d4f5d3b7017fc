/*
 * ButtonEffect's pulse under this name, with nothing added.
 */
using UnityEngine;

public class PlayButtonTween : ButtonEffect {
}
