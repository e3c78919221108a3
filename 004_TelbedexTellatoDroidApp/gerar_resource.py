#!/usr/bin/env python3
"""Makes Resources/Resource.designer.cs from the app's resources, through Debian's aapt (R.java),
in the form of the Xamarin designer files. Run it whenever a resource changes:
    python3 gerar_resource.py
Needs: apt-get install aapt android-framework-res"""
import os, re, subprocess, tempfile

AQUI = os.path.dirname(os.path.abspath(__file__))
CLASSES = {'anim': 'Animation', 'array': 'Array', 'attr': 'Attribute', 'bool': 'Boolean', 'color': 'Color',
           'dimen': 'Dimension', 'drawable': 'Drawable', 'id': 'Id', 'integer': 'Integer', 'layout': 'Layout',
           'menu': 'Menu', 'mipmap': 'Mipmap', 'raw': 'Raw', 'string': 'String', 'style': 'Style', 'xml': 'Xml'}

with tempfile.TemporaryDirectory() as pasta:
    subprocess.run(['aapt', 'package', '-m', '-J', pasta, '-M', os.path.join(AQUI, 'Properties/AndroidManifest.xml'),
                    '-S', os.path.join(AQUI, 'Resources'), '-I', '/usr/share/android-framework-res/framework-res.apk'], check=True)
    r_java = open(os.path.join(pasta, 'com/telbedex/tellato/R.java')).read()

linhas = ['#pragma warning disable 1591', '',
          '[assembly: global::Android.Runtime.ResourceDesignerAttribute("Telbedex.Tellato.Droid.Resource", IsApplication=true)]', '',
          'namespace Telbedex.Tellato.Droid', '{', '',
          '\t[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]',
          '\tpublic partial class Resource', '\t{', '',
          '\t\tstatic Resource()', '\t\t{', '\t\t\tglobal::Android.Runtime.ResourceIdManager.UpdateIdValues();', '\t\t}']
for tipo, corpo in re.findall(r'public static final class (\w+) \{(.*?)\n    \}', r_java, re.S):
    if tipo not in CLASSES:
        continue
    linhas += ['', f'\t\tpublic partial class {CLASSES[tipo]}', '\t\t{']
    for nome, valor in sorted(re.findall(r'public static final int (\w+)=(0x[0-9a-f]+);', corpo)):
        linhas += ['', f'\t\t\t// aapt resource value: {valor}', f'\t\t\tpublic const int {nome} = {int(valor, 16)};']
    linhas += ['', f'\t\t\tprivate {CLASSES[tipo]}()', '\t\t\t{', '\t\t\t}', '\t\t}']
linhas += ['\t}', '}', '#pragma warning restore 1591', '']
open(os.path.join(AQUI, 'Resources/Resource.designer.cs'), 'w').write('\n'.join(linhas))
