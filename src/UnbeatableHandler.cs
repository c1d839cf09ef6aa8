/*
 * Touch button that calls PlayerController.OnUnbeatable when a touch begins, then returns
 * BtnHandler's own result. The other touch overrides only pass through to the base. Init runs from
 * Start and finds the player through the "Player" tag.
 */
using UnityEngine;

public class UnbeatableHandler : BtnHandler
{
    private PlayerController playerController;


    // Use this for initialization
    private void Start()
    {
        Init();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public override void Init()
    {
        // Gets the component by its type name string and casts it; the lookup fails if no object
        // is tagged "Player". This happens before base.Init.
        playerController = (PlayerController)(GameObject.FindWithTag("Player").gameObject.GetComponent("PlayerController"));
        base.Init();
    }

    public override bool OnTouchDown()
    {
        return base.OnTouchDown();
    }

    public override bool OnTouchDownStart()
    {
        // The player call happens before the base touch handling runs.
        playerController.OnUnbeatable();
        return base.OnTouchDownStart();
    }

    public override bool OnTouchDownUp()
    {
        return base.OnTouchDownUp();
    }
}
