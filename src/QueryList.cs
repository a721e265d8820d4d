using UnityEngine;

/// <summary>
/// The queries a dialogue can list; AddQuery hands one to the terminal's query list.
/// </summary>
public class QueryList : MonoBehaviour
{
    public string[] queries;

    public void AddQuery(int queryIndex)
    {
        GameObject.Find("TERMINAL CONTROLLER").GetComponent<InTerminalControl>().AddToQueryList(queries[queryIndex]);
    }
}
