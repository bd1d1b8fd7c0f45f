/*
 * An empty StateMachineBehaviour that adds nothing to the animator state it is attached to.
 */
using UnityEngine;

public class speed : StateMachineBehaviour {

}
