/*
 * Maps each registered LaserType, a platform plus head pair, to the laser model class and the
 * detail form class built for it, and creates both by reflection. The constructor fills the two
 * maps with one call per pair. CreateLaserModelObject builds the model from a type, and
 * CreateLaserDetailControllerObject then builds the form from that model's Type and a Session.
 * Both try the exact pair first and fall back to the platform's ANY entry. A private switch, false
 * as written, makes both lookups use one fixed type instead.
 */
using System;
using System.Collections.Generic;
using belvoRix.Infrastructure;
using belvoRix.Logic.Lasers;
using belvoRix.GUI;

namespace belvoRix.Logic
{
    public class MvcFactory
    {
        /// <summary>
        /// Both maps receive the same keys in RegisterEntry, and lookups rely on LaserType
        /// equality: a freshly built LaserType must compare equal to the registered one for the ANY
        /// fallback to find it.
        /// </summary>
        private Dictionary<LaserType, Type> modelClassMap = new Dictionary<LaserType, Type>();
        private Dictionary<LaserType, Type> controllerClassMap = new Dictionary<LaserType, Type>();

        /// <summary>
        /// When true, both create methods ignore the requested type and resolve __typeOverride
        /// instead.
        /// </summary>
        private bool __doTypeOverride = false;
        private LaserType __typeOverride = new LaserType(LaserPlatform.Compact05, LaserHead.ANY);

        public MvcFactory()
        {
            // An ANY entry is the platform's fallback: a Gen4 laser with any head, or a Gen5 laser
            // with a head not listed below, resolves to it.
            RegisterEntry(new LaserType(LaserPlatform.Gen4, LaserHead.ANY), typeof(Gen4Laser), typeof(Gen4Gen5Form));

            RegisterEntry(new LaserType(LaserPlatform.Gen5, LaserHead.ANY), typeof(Gen5Laser), typeof(Gen4Gen5Form));
            RegisterEntry(new LaserType(LaserPlatform.Gen5b, LaserHead.ANY), typeof(Gen5bLaser), typeof(Gen4Gen5Form));
            // Heads with their own form are registered per platform; Gen5 and Gen5b share that
            // form but keep their own model class.
            RegisterEntry(new LaserType(LaserPlatform.Gen5, LaserHead.ZoukIII), typeof(Gen5Laser), typeof(ZoukIIIForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5b, LaserHead.ZoukIII), typeof(Gen5bLaser), typeof(ZoukIIIForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5, LaserHead.Tor), typeof(Gen5Laser), typeof(TorForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5b, LaserHead.Tor), typeof(Gen5bLaser), typeof(TorForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5, LaserHead.Odin), typeof(Gen5Laser), typeof(OdinForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5b, LaserHead.Odin), typeof(Gen5bLaser), typeof(OdinForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5, LaserHead.OdinNb), typeof(Gen5Laser), typeof(OdinForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen5b, LaserHead.OdinNb), typeof(Gen5bLaser), typeof(OdinForm));

            RegisterEntry(new LaserType(LaserPlatform.Compact05, LaserHead.ANY), typeof(Compact05Laser), typeof(Gen4Gen5Form));

            // Gen6 has no ANY entry, so a Gen6 head not listed here makes both create methods
            // throw; the same holds for the platforms below.
            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.MLD), typeof(Gen6Laser), typeof(MLDForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.MLD_No_PD), typeof(Gen6Laser), typeof(MLDForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.NLD_STM), typeof(Gen6Laser), typeof(MLDForm));

            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.DPL_06), typeof(Gen06_81Laser), typeof(DPLForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.DPL_08), typeof(Gen06_81Laser), typeof(DPLForm));
            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.NLD_MM_785), typeof(Gen06_81Laser), typeof(DPLForm));

            RegisterEntry(new LaserType(LaserPlatform.Gen6, LaserHead.MDPL), typeof(Gen0691Laser), typeof(MDPLForm));

            RegisterEntry(new LaserType(LaserPlatform.TrigTor, LaserHead.TrigTor), typeof(TrigTor), typeof(TorForm));

            RegisterEntry(new LaserType(LaserPlatform.TorXs, LaserHead.TorXs), typeof(TorXs), typeof(TorXsForm));

            RegisterEntry(new LaserType(LaserPlatform.Multiline, LaserHead.Multiline), typeof(Lasers.GenMultiline), typeof(MultilineForm));

            RegisterEntry(new LaserType(LaserPlatform.TorXe, LaserHead.TorXe), typeof(TorXeLaser), typeof(LysaForm));
        }

        /// <summary>
        /// Registering a LaserType that is already present throws, so a repeated pair in the
        /// constructor stops the factory from being built.
        /// </summary>
        private void RegisterEntry(LaserType laserType, Type laserModelClass, Type laserDetailControllerClass)
        {
            if (modelClassMap.ContainsKey(laserType) || controllerClassMap.ContainsKey(laserType))
                throw new System.Exception("Duplicate entry");

            modelClassMap[laserType] = laserModelClass;
            controllerClassMap[laserType] = laserDetailControllerClass;
        }

        /// <summary>
        /// Example: Gen5 with head Tor hits its exact entry and builds Gen5Laser; Gen4 with any
        /// head misses, finds Gen4/ANY and builds Gen4Laser. In both cases the constructor receives
        /// the requested type, not the ANY key, so the model keeps its real head.
        /// </summary>
        public Laser CreateLaserModelObject(LaserType laserType)
        {
            if (__doTypeOverride)
                laserType = __typeOverride;

            // Activator.CreateInstance needs a public constructor on the mapped class that takes a
            // LaserType; otherwise it throws MissingMethodException.
            if (modelClassMap.ContainsKey(laserType))
                return (Laser)Activator.CreateInstance(modelClassMap[laserType], laserType);
            else
            {
                LaserType genericType = new LaserType(laserType.Platform, LaserHead.ANY);
                if (modelClassMap.ContainsKey(genericType))
                    return (Laser)Activator.CreateInstance(modelClassMap[genericType], laserType);
                else throw new System.Exception("Failed to resolve model class for specified laser type.");
            }
        }

        /// <summary>
        /// Resolves laser.Type the same way, exact pair first and then the platform's ANY entry;
        /// the form class needs a public constructor taking the laser and the session.
        /// </summary>
        public Level2BaseForm CreateLaserDetailControllerObject(Laser laser, Session session)
        {
            // This path indexes the map directly, so an override type that is not registered
            // throws KeyNotFoundException here.
            if (__doTypeOverride)
                return (Level2BaseForm)Activator.CreateInstance(controllerClassMap[__typeOverride], laser, session);

            if (controllerClassMap.ContainsKey(laser.Type))
                return (Level2BaseForm)Activator.CreateInstance(controllerClassMap[laser.Type], laser, session);
            else
            {

                LaserType genericType = new LaserType(laser.Type.Platform, LaserHead.ANY);
                if (controllerClassMap.ContainsKey(genericType))
                    return (Level2BaseForm)Activator.CreateInstance(controllerClassMap[genericType], laser, session);
                else throw new System.Exception("Failed to resolve detail controller class for specified laser type.");
            }
            
        }

        /// <summary>
        /// The detail window of a laser of the Lysa model (Level1LaserControl's "More" button).
        /// </summary>
        public Lysa.ViewController.MoreWindow CreateMoreWindow(Lysa.Model.Laser laser, Session session)
        {
            // Built directly, without the maps or the override switch.
            return new Lysa.ViewController.MoreWindow(laser, session);
        }

    }
}
