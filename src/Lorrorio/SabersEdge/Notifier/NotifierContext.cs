/*
 * Creates one NotifierEventDispatcher at Start and gives the same instance to the scene's
 * NotifierView and NotifierController, so both talk through it.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Notifier
{
    public class NotifierContext : MonoBehaviour {

        private NotifierEventDispatcher _eventDispatcher;
        private NotifierController _controller;
        private NotifierView _view;

        private void Start()
        {
            _eventDispatcher = new NotifierEventDispatcher();
            // FindObjectOfType returns null when no such component is active in the scene, so both
            // objects must be present before this Start runs.
            _view = FindObjectOfType<NotifierView>();
            _view.NotifierEventDispatcher = _eventDispatcher;

            _controller = FindObjectOfType<NotifierController>();
            _controller.NotifierEventDispatcher = _eventDispatcher;

        }
    }
}
