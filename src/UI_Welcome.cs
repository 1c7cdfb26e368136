/*
 * Welcome screen component whose empty Start and Update add nothing to AUIBase.
 */
using UnityEngine;

class UI_Welcome : AUIBase
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
