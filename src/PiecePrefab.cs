using UnityEngine;

/// <summary>
/// One pooled track piece. The runner enters at StartNode and leaves at EndNode; the GameObject's
/// name is compared as is (UIManager looks for "Boss_End").
/// </summary>
public class PiecePrefab : MonoBehaviour
{
	public GameObject StartNode;
	public GameObject EndNode;
	public TriggerState type;
}
