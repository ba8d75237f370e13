/*
 * Base for renderer steps that edit one shader property by name: Start builds a reusable property
 * block and resolves the name to an id, and End drops the block.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.6f, 0.9f, 0.6f)]
    public abstract class RendererSetPropertyStateProperty : RendererStateProperty
    {
        // fields

        public string propertyName;

        // protected fields

        protected MaterialPropertyBlock materialPropertyBlock;
        protected int propertyId;

        // StateProperty

        public override void Start()
        {
            base.Start();
            
            materialPropertyBlock = new MaterialPropertyBlock();
            // The id is looked up once here, so a change to propertyName only takes effect after
            // Start runs again.
            propertyId = Shader.PropertyToID(propertyName);
        }

        public override void End()
        {
            base.End();
            // After End, Start must run again before any Apply.
            materialPropertyBlock = null;
        }
    }
}
