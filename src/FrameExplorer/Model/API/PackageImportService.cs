using System;
using System.Text;
using System.Linq;
using System.IO;
using CoreGraphics;
using Foundation;
using jalrofen.app;
using jalrofen.app.net.file_service;
using jalrofen.app.remote.service.api;
using jalrofen.app.service.api.child;
using beamer.db;
using beamer.common;
using beamer.common.defaults;
using beamer.common.render;
using beamer.model;
using beamer.model.augment;
using beamer.model.beamextensions;
using beamer.model.model;
using beamer.model.renderplugin;
using beamer.model.renderplugin.interfaces;
using beamer.model.shape;
using beamer.parser;
using beamer.session;
using beamer.test;
using beamer.test.provider;
using physics.model.element;
using physics.model.element.parameter;
using frame.model;
using ixtaro.io;
using jalrofen.apps;
using active.app;
using beamer.model.model.edit;
using jalrofen.app.path;
using frame.model.@file;

namespace frame.service.api
{
    /// <summary>
    /// Orchestrates importing a DesignFilesPackage on one device: check the declared compatibility
    /// before applying anything. Consuming the imported package — applying it to each frame named
    /// in the package through FrameDesignLoadService — is deliberately NOT part of this service:
    /// that is the caller's job.
    /// </summary>
    static class PackageImportService
    {
        #region Zip-file import / export (storage management is the consumer's job)

        /// <summary>
        /// Writes the revision of each frame in the package into the document model through the
        /// user's persistence service; a beam design goes there the same way, each of a frame's members'
        /// beams with the frame's beams, under its member's id.
        /// </summary>
        static public void unpack(DesignFilesPackage package,
            jalrofen.app.user_context userContext,
            string rootCollection )
        {
            // The frame design and the beam design are stored first, under rootCollection. A null
            // one is skipped. Everything is stored locally with a revision written.
            jalrofen.apps.persistence.PersistenceService persistence = jalrofen.apps.persistence.PersistenceService.Current();

            foreach (var member in new ixsavo.model.PersistedModel[] { package.frame_design, package.beam_design }.Where(frame => frame != null))
            {
                persistence.storeObject(userContext, rootCollection, member, storeRemotely: false, writeRevision: true);
            }
            // Connections and frame_beams are paired by position. Zip stops at the shorter list,
            // so extra entries on either side are dropped. Pairs without a beam design are
            // skipped. With no frame design there are no connections, so the loop body never runs.
            foreach (var (connection, beam) in (package.frame_design?.connections ?? []).Zip(package.frame_beams ?? []).Where(m => m.Second.beam_design != null))
            {
                // The path is the frame_beam endpoint, then "/", then the frame's id. `with`
                // stores a copy carrying the connection's id, so the design held in the package
                // keeps its own id.
                persistence.storeObject(userContext, ixsavo.view.app.SHEndpoints.frame_beam + "/" + package.frame_design!.id, beam.beam_design! with { id = connection.id }, storeRemotely: false, writeRevision: true);
            }
        }

        /// <summary>
        /// Wraps the input file into the package model, then imports it.
        /// </summary>
        static public void import(string filePath,
            jalrofen.app.user_context userContext )
        {
            // The package read from the file goes through the same version check as an API import.
            var collection = DesignFilesPackage.read_design_package_for(filePath);
            PackageImportService.import(package: collection, userContext);
        }
        #endregion

        #region Import from API

        /// <summary>
        /// Only the current package version is accepted. Import accepts any version added to this
        /// list.
        /// </summary>
        private static string[] supportedVersion = { DesignFilesPackage.currentVersion };

        /// <summary>
        /// Imports the package on one device i.e. after app launch. The package is checked for
        /// compatibility FIRST — a package the app doesn't understand must not be applied.
        /// Consuming the package — loading each frame it names — is the caller's job.
        /// </summary>
        static public void import(DesignFilesPackage package,
            jalrofen.app.user_context userContext)
        {
            var supportedVersion = PackageImportService.supportedVersion;
            // An unsupported version throws before anything else is done. A null version is
            // reported as "unspecified".
            if(Array.IndexOf(supportedVersion, package.version) == -1)
            {
                var version = package.version ?? "unspecified";
                var supported = String.Join(", ", supportedVersion);
                throw new PackageImportException($"This file uses format version {version}, but this app supports version {supported}.");
            }
        }
        #endregion
    }
}
