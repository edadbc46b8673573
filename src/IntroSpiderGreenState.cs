/*
 * Uses the base intro state unchanged for the green spider.
 */
using UnityEngine;

public class IntroSpiderGreenState : IntroStateCharacter
{
    public IntroSpiderGreenState()
    {

    }
}
