/*
 * Touch button that calls WorldController.OnStart when a touch begins, then returns BtnHandler's
 * own result. The other touch overrides only pass through to the base. Init runs from Start and
 * gets the controller from the scene object named "World".
 */
using UnityEngine;

public class StartBtnHandler : BtnHandler
{
    private WorldController worldController;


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
        // The controller is fetched before base.Init, so it is already set when the base setup
        // runs; the lookup fails if no object named "World" exists.
        worldController = (WorldController)(GameObject.Find("World").gameObject.GetComponent<WorldController>());
        base.Init();
    }

    public override bool OnTouchDown()
    {
        return base.OnTouchDown();
    }

    public override bool OnTouchDownStart()
    {
        // The world is started before the base touch handling runs.
        worldController.OnStart();
        return base.OnTouchDownStart();
    }

    public override bool OnTouchDownUp()
    {
        return base.OnTouchDownUp();
    }
}
