using UnityEngine;

/// <summary>
/// A car driving round the navigation track (Navigation), starting where the track starts plus
/// distance; its grid layer follows it (ObjectLayerManager.gameObjects).
/// </summary>
public class CarController : IInteract
{
    public float speed = 5f;
    public float distance;

    void Start()
    {
        ObjectLayerManager.gameObjects.Add(gameObject);
        Drive(0f);
    }

    void Update()
    {
        if (!GameInstance.Instance().IsPause())
        {
            Drive(speed * Time.deltaTime);
        }
    }

    void Drive(float step)
    {
        distance = (distance + step) % Navigation.totalLength;
        for (int i = 0; i < Navigation.lineCount; i++)
        {
            Line line = Navigation.lines[i];
            float along = distance - Navigation.trackLengths[i];
            if (along >= 0 && along < line.length)
            {
                transform.forward = line.endPosition - line.startPosition;
                transform.position = line.startPosition + transform.forward * along;
            }
        }
    }
}
