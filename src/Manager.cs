/*
 * Keeps a running score, reached through instance, which Awake sets to the newest manager.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    public static Manager instance;
    public int score;

    void Awake()
    {
        instance = this;
    }

    public void AddScore(int score)
    {
        this.score += score;
    }
}
