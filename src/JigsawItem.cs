/*
 * Hands every object that enters this trigger to the JigsawManager on GameData, which places that
 * object or sends it back.
 */
using UnityEngine;

public class JigsawItem : MonoBehaviour
{
    Transform _UIRoot;
    JigsawManager jigsaw_manager;
    public int pid;

    void Awake()
    {
        _UIRoot = GameObject.Find("Canvas").transform;
        jigsaw_manager = GameObject.Find("GameData").GetComponent<JigsawManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        jigsaw_manager.PathDistance(other.gameObject);
    }
}
