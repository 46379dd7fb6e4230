/*
 * Names the category of a section database source as plain text.
 */
using System;
using ixtaro.numerics;
using Newtonsoft.Json;
using YamlDotNet;
using YamlDotNet.Serialization;

namespace beamer.model.db
{
    class SectionDatabaseSource
    {
        public String Category;
    }
}
