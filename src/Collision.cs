/*
 * Joins letter objects into chains as they touch. Each chain is a list of object names in the
 * shared static CreateCharacters.wordList. When two objects collide, the handler looks up which
 * chain each one is in and whether it sits at that chain's start or end. Depending on those ends,
 * it attaches a FixedJoint2D between the touching objects, merges the two name lists in an order
 * that follows the joints, and drops the absorbed list. A chained object touching an unchained
 * object that is not a border sends a game-over message to the camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Collision : MonoBehaviour
{
    GameObject collidingGameObject;
    GameObject collidedWithGameObject;
    GameObject collidedWithGameObject2;
    public GameObject mainCamera;
    private AudioSource audioSource;
    public AudioClip combineAudio;
    public AudioClip gameOverAudio;

    void Start()
    {

        // Taken from this same object; every merge branch plays its sound through it.
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    private void OnCollisionEnter2D(UnityEngine.Collision2D coll)
    {
        Debug.Log(gameObject.name + " Collision Warning " + coll.gameObject.name);
       
        Boolean gameObjectBelongsAnyWord = false;
        Boolean collObjectBelongsAnyWord = false;
        Boolean gameObjectFirstElement = false;
        Boolean gameObjectLastElement = false;
        Boolean collObjectFirstElement = false;
        Boolean collObjectLastElement = false;

        // -1 means not found; these are only read once both objects have been located.
        int foundedIndex = -1;
        int foundedIndexColl = -1;
        // An empty list skips all handling, including the game-over check.
        if (CreateCharacters.wordList.Count != 0)
        {
            for (int i = 0; i < CreateCharacters.wordList.Count; i++)
            {
                for (int j = 0; j < CreateCharacters.wordList[i].Count; j++)
                {
                    // If both objects had the same name, only this branch would match, because of
                    // the else.
                    if (CreateCharacters.wordList[i][j] == gameObject.name)
                    {
                        
                        gameObjectBelongsAnyWord = true;
                        foundedIndex = i;
                        // A one-name chain is both first and last, so the last-last branch below
                        // wins over the others.
                        if (j == 0)
                        {
                            gameObjectFirstElement = true;
                        }
                        if (j == CreateCharacters.wordList[i].Count - 1)
                        {
                            gameObjectLastElement = true;
                        }
                    }
                    else if (CreateCharacters.wordList[i][j] == coll.gameObject.name)
                    {
                        collObjectBelongsAnyWord = true;
                        foundedIndexColl = i;
                        if (j == 0)
                        {
                            collObjectFirstElement = true;
                           
                        }
                        if (j == CreateCharacters.wordList[i].Count - 1)
                        {
                            collObjectLastElement = true;
                        }
                    }
                }
                // Stops at the first chain where both names have been seen; the two may lie in the
                // same chain.
                if (gameObjectBelongsAnyWord && collObjectBelongsAnyWord)
                {
                    break;
                }
            }
            if (gameObjectBelongsAnyWord && collObjectBelongsAnyWord)
            {
                // End meets end: for ["A","B"] and ["C","D"], B touching D joins B to D and gives
                // ["A","B","D","C"] once the other list is reversed.
                if (gameObjectLastElement && collObjectLastElement)
                {
                    audioSource.PlayOneShot(combineAudio, 1.0f);
                    GameObject.Find(CreateCharacters.wordList[foundedIndex][CreateCharacters.wordList[foundedIndex].Count - 1]).AddComponent<FixedJoint2D>();
                    // The last joint returned is taken to be the one just added.
                    FixedJoint2D[] fix = GameObject.Find(CreateCharacters.wordList[foundedIndex][CreateCharacters.wordList[foundedIndex].Count - 1]).GetComponents<FixedJoint2D>();
                    fix[fix.Length - 1].connectedBody = GameObject.Find(CreateCharacters.wordList[foundedIndexColl][CreateCharacters.wordList[foundedIndexColl].Count - 1]).GetComponent<Rigidbody2D>();
                    foreach (FixedJoint2D f in fix)
                    {
                        // Every joint on that object gets this setting, not only the new one.
                        f.autoConfigureConnectedAnchor = false;
                    }

                    CreateCharacters.wordList[foundedIndexColl].Reverse();
                    CreateCharacters.wordList[foundedIndex].AddRange(CreateCharacters.wordList[foundedIndexColl]);

                    // Removing by index shifts later chains down, which is harmless because
                    // neither index is used again.
                    CreateCharacters.wordList.RemoveAt(foundedIndexColl);
                    
                }
                else if (gameObjectLastElement && collObjectFirstElement && foundedIndex != foundedIndexColl)
                {
                    audioSource.PlayOneShot(combineAudio, 1.0f);
                    GameObject.Find(CreateCharacters.wordList[foundedIndex][CreateCharacters.wordList[foundedIndex].Count - 1]).AddComponent<FixedJoint2D>();
                    FixedJoint2D[] fix = GameObject.Find(CreateCharacters.wordList[foundedIndex][CreateCharacters.wordList[foundedIndex].Count - 1]).GetComponents<FixedJoint2D>();
                    fix[fix.Length - 1].connectedBody = GameObject.Find(CreateCharacters.wordList[foundedIndexColl][0]).GetComponent<Rigidbody2D>();
                    foreach (FixedJoint2D f in fix)
                    {
                        f.autoConfigureConnectedAnchor = false;
                    }

                    CreateCharacters.wordList[foundedIndex].AddRange(CreateCharacters.wordList[foundedIndexColl]);

                    CreateCharacters.wordList.RemoveAt(foundedIndexColl);
                    
                }

                else if (gameObjectFirstElement && collObjectLastElement)
                {
                }
                else if (gameObjectFirstElement && collObjectFirstElement)
                {
                    audioSource.PlayOneShot(combineAudio, 1.0f);
                    // The joint goes on this chain's first object, read before the reversal below.
                    GameObject.Find(CreateCharacters.wordList[foundedIndex][0]).AddComponent<FixedJoint2D>();
                    FixedJoint2D[] fix = GameObject.Find(CreateCharacters.wordList[foundedIndex][0]).GetComponents<FixedJoint2D>();
                    fix[fix.Length - 1].connectedBody = GameObject.Find(CreateCharacters.wordList[foundedIndexColl][0]).GetComponent<Rigidbody2D>();
                    foreach (FixedJoint2D f in fix)
                    {
                        f.autoConfigureConnectedAnchor = false;
                    }

                    // Start meets start: ["A","B"] is reversed to ["B","A"], then ["C","D"] is
                    // appended, giving ["B","A","C","D"].
                    CreateCharacters.wordList[foundedIndex].Reverse();
                    CreateCharacters.wordList[foundedIndex].AddRange(CreateCharacters.wordList[foundedIndexColl]);

                    CreateCharacters.wordList.RemoveAt(foundedIndexColl);
                    
                }
            }

            else if ((gameObjectBelongsAnyWord && !collObjectBelongsAnyWord) || (!gameObjectBelongsAnyWord && collObjectBelongsAnyWord))
            {
                // Contact with any of the three named borders never ends the game; when neither
                // object is in any chain, nothing happens.
                if(gameObject.name != "Down Border"
                    && gameObject.name != "Upper Border"
                    && gameObject.name != "Right Border"

                    && coll.gameObject.name != "Down Border"
                    && coll.gameObject.name != "Upper Border"
                    && coll.gameObject.name != "Right Border"
                    )
                {
                    // DontRequireReceiver avoids an error if no component on the camera handles
                    // this message.
                    mainCamera.SendMessage("GameOverPossibleWords", true, SendMessageOptions.DontRequireReceiver);//+Game Over
                }
            }

        }
    }
}
