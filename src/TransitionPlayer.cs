/*
 * Pairs a decision with the states chosen when it returns true or false.
 */
using UnityEngine;

public class TransitionPlayer
{
    public BaseDecidePlayer decision;

    public BaseStatePlayer trueState;

    public BaseStatePlayer falseState;
}
