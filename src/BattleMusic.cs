/*
 * Plays looping background music, switching from the deployment clip to the battle clip when
 * GameManager reports the Battle state, and keeps the sound source at the camera's position. Start
 * must run first: it finds the camera, subscribes to the state event and starts the deployment
 * clip.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class BattleMusic : MonoBehaviour
{
    public AudioClip DeploymentAudioClip;
    public AudioClip BattleAudioClip;

    private Transform _cameraTransform;
    private AudioSource _audioSource;
    private GameManager _gameManager;

    public AudioSource AudioSource
    {
        get { return _audioSource ?? (_audioSource = GetComponent<AudioSource>()); }
    }

    public GameManager GameManager
    {
        get { return _gameManager ?? (_gameManager = FindObjectOfType<GameManager>()); }
    }

    void Start()
    {
        // If no Camera is found, _cameraTransform stays null and Update leaves this object's
        // position alone.
        var cameraScript = FindObjectOfType<Camera>();
        if (cameraScript != null)
        {
            _cameraTransform = cameraScript.transform;
        }

        GameManager.GameStateChanged += GameManager_GameStateChanged;

        AudioSource.clip = DeploymentAudioClip;
        AudioSource.Play();
        AudioSource.loop = true;
    }

    private void GameManager_GameStateChanged(GameStateEnum state)
    {
        // Other states leave the music unchanged, so a running clip keeps looping.
        if (state == GameStateEnum.Battle)
        {
            AudioSource.clip = BattleAudioClip;
            AudioSource.Play();
            AudioSource.loop = true;
        }

    }

    public void Update()
    {
        if (_cameraTransform)
        {
            transform.position = _cameraTransform.transform.position;
        }
    }
}
