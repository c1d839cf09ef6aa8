using UnityEngine;

public class HumanController : PeopleController
{
}
